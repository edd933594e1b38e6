using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repositories;
using calsato.Data.ViewModel;
using calsato.Utility.NLog;
using Xamarin.Forms;

namespace calsato.Utility
{
    public static class SyncUtil
    {
        //tags
        public static string TAG = "[" + typeof(SyncUtil).Name + "]";

        public static readonly int WEEK_DAYS = 7;
        public static readonly int SHORT_DAYS = 3;
        public static readonly int HOURS_LONG = 48;
        public static readonly int HOURS_SHORT = 24;
        public static readonly int HOURS_TEST = 0;
        public static readonly int MINUTES_TEST = 1;
        /// <summary>
        /// NOTICES_INTERVAL takes HOURS_TEST, which is 0 hours.
        /// </summary>
        public static readonly int NOTICES_INTERVAL = HOURS_TEST;

        //start any update services necessary for the FORM_INDEX to function
        public static async Task<bool> EnqueueInitialization()
        {
            //we need to make sure we've pulled and saves a list of our Internal Identifier
            await SyncUtil.RefreshInternalIdentifierOffline();

            //return positive response
            return await BackgroundUtil.RunServiceAsQueue(async () =>
            {
                // Runs inside the queued service after the identifier refresh has been awaited.
                // Orphan passports are added before the refresh. Any exception becomes false, so
                // the queue always gets a result instead of an exception.
                try
                {
                    await SystemRepository.AddOrphanPassports();
                    return await RefreshDatabaseOnDateThreshold();
                }
                catch (Exception e)
                {
                    CrossLoggingService.Current.Info("[SYNUTIL] Error SYNC. Update services unavailable.");
                    CrossLoggingService.Current.Error("[SYNUTIL] " + e.Message);
                    CrashAnalyticsUtil.TrackError(e);
                    return false;
                }
            });
        }

        //refreshes the list of parks with passport IDs from life Rangers
        public static async Task<bool> RefreshInternalIdentifierOffline()
        {
            // Runs on the thread pool. When InternalIdentifiers is null the stored identifiers are
            // left untouched and true is still returned. Any exception returns false.
            return await Task<bool>.Run(async () =>
            {
                try
                {
                    SystemSettings settings = await ApiService.GetSystemSettings();
                    if (settings.InternalIdentifiers != null)
                    {
                        await TinyPass.SetInternalIdentifiers(settings.InternalIdentifiers);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    CrossLoggingService.Current.Info("[SYNUTIL] Error SYNC. Unable to refresh Internal Identifiers.");
                    CrossLoggingService.Current.Error("[SYNUTIL] " + e.Message);
                    CrashAnalyticsUtil.TrackError(e);
                    return false;
                }
            });
        }

        //sequentially update the park chain by date check
        public static async Task<bool> RefreshDatabaseOnDateThreshold()
        {
            //prepare flags
            Connectivity check = await RestUtil.GetConnectivityStatus();
            // If the server is unreachable, nothing is refreshed and false is returned.
            if (check.Result == false)
            {
                return false;
            }

            //2 days
            if (DateTime.UtcNow >= DateTime.UtcNow.AddHours(HOURS_LONG))
            {
                //nlog
                CrossLoggingService.Current.Info("[SYNCUTIL] Refreshing Park, Parents, Similar data from API.");

                //sets the time of the update we are performing
                DateTime refresh = DateTime.UtcNow;

                //pull list of all parks
                List<Parks> parks = await ApiService.GetParkList();

                //listen for the status of the update
                bool updateCompletionStatus = false;

                //close the loading dialog
                UserDialogs.Instance.HideLoading();

                //test string (need to pad this a little for the cancel button)
                const string text = "Updating Parks Data...                  ";

                //pre
                Task<bool> updateTask = null;
                Task<DateTime> timeTask = null;

                // The cancel callback acts only on tasks whose status is Running. It ignores any
                // exception from disposing them and does not end the loop.
                Func<Task> cancel = () =>
                {
                    if (timeTask != null &&
                        timeTask.Status == TaskStatus.Running)
                    {
                        try
                        {
                            timeTask.Dispose();
                        }
                        catch
                        {
                        }
                    }
                    if (updateTask != null &&
                        updateTask.Status == TaskStatus.Running)
                    {
                        try
                        {
                            updateTask.Dispose();
                        }
                        catch
                        {
                        }
                    }

                    // Returns an already completed task to satisfy the Func<Task> signature.
                    return Task.FromResult(0);
                };

                // The progress dialog closes when this using block ends, including on an
                // exception.
                using (UserDialogs.Instance.Progress(new ProgressDialogConfig
                {
                    Title = text,
                    MaskType = MaskType.Black,
                    OnCancel = () => cancel()
                }))
                {
                    foreach (Parks park in parks)
                    {
                        // The update is started for every park. Whether its result is awaited
                        // depends on the date test below.
                        updateTask = DownloadRepository.UpdateDownloadsAndAllParkChildElements(park);

                        DateTime dateTimeZeroMinus24 = await timeTask;
                        DateTime dateTimeUpdated = park.UpdatedAt.DateTime;

                        //test for increment
                        if (dateTimeUpdated > dateTimeZeroMinus24)
                        {
                            // updateCompletionStatus holds the result of the last park that was
                            // awaited.
                            updateCompletionStatus = await updateTask;
                        }
                    }
                }

                //success is passed by as the difference between towers
                if (updateCompletionStatus == true)
                {
                    // The stamp is the time taken before the park list was pulled, and it is
                    // written only on success.
                    await SystemRepository.UpdateLastRefresh(refresh);
                }

                //return any success to the background process
                return updateCompletionStatus;
            }

            //no update is necessary
            return true;
        }
    }
}
