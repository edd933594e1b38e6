using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.DS;
using System.IO;
using calsato.Data.API;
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
                    await App.Repo.AddOrphanPassports();
                    return await RefreshDatabaseOnDateThreshold();
                }
                catch (Exception e)
                {
                    CrossLoggingService.Current.Info("[SYNUTIL] Error SYNC. Update services unavailable.");
                    CrossLoggingService.Current.Error("[SYNUTIL] " + e.Message);
                    Logger.LogError(e.Message);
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
                    SystemSettings settings = await APIHelper.GetSystemSettings();
                    if (settings.InternalIdentifiers != null)
                    {
                        CalsatoRepo.SetSetting(App.Connection, nameof(settings.InternalIdentifiers), string.Join(",", settings.InternalIdentifiers));
                    }
                    return true;
                }
                catch (Exception e)
                {
                    CrossLoggingService.Current.Info("[SYNUTIL] Error SYNC. Unable to refresh Internal Identifiers.");
                    CrossLoggingService.Current.Error("[SYNUTIL] " + e.Message);
                    Logger.LogError(e.Message);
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
            if (check.IsWSReachable == false)
            {
                return false;
            }

            //2 days after the last refresh
            if (DateTime.UtcNow >= (await App.Repo.GetLastRefresh()).AddHours(HOURS_LONG))
            {
                //nlog
                CrossLoggingService.Current.Info("[SYNCUTIL] Refreshing Park, Parents, Similar data from API.");

                //sets the time of the update we are performing
                DateTime refresh = DateTime.UtcNow;

                //pull list of all parks
                List<Parks> parks = await APIHelper.GetParkList();

                //listen for the status of the update
                bool updateCompletionStatus = parks.Count > 0;

                //close the loading dialog
                UserDialogs.Instance.HideLoading();

                //test string (need to pad this a little for the cancel button)
                const string text = "Updating Parks Data...                  ";

                //pre
                Task<bool> updateTask = null;
                Task<DateTime> timeTask = App.Repo.GetLastRefresh();
                bool cancelled = false;

                // The cancel callback ends the loop after the park being updated, and the refresh
                // counts as not done. Disposing a running task throws, and that is ignored.
                Func<Task> cancel = () =>
                {
                    cancelled = true;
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
                        if (cancelled)
                        {
                            updateCompletionStatus = false;
                            break;
                        }
                        // Only a park changed since the last refresh is updated.
                        DateTime lastRefresh = await timeTask;
                        DateTime dateTimeUpdated = park.Modified ?? DateTime.MinValue;

                        //test for increment
                        if (dateTimeUpdated > lastRefresh)
                        {
                            // updateCompletionStatus stays true only while every updated park
                            // succeeded.
                            updateTask = DownloadsRepo.UpdateDownloadsAndAllParkChildElements(park);
                            updateCompletionStatus = await updateTask && updateCompletionStatus;
                        }
                    }
                }

                //success is passed by as the difference between towers
                if (updateCompletionStatus == true)
                {
                    // The stamp is the time taken before the park list was pulled, and it is
                    // written only on success.
                    await App.Repo.UpdateLastRefresh(refresh);
                }

                //return any success to the background process
                return updateCompletionStatus;
            }

            //no update is necessary
            return true;
        }

        /// <summary>
        /// Whether one park's downloads need storing again: one of them is not on the device, or
        /// its file was written before the park last changed (lastRefresh).
        /// </summary>
        public static Task<bool> IsDownloadUpdateAvailable(string parkId, DateTime? lastRefresh)
        {
            IFileService files = DependencyService.Get<IFileService>();
            foreach (Downloads download in App.Connection.Table<Downloads>().Where(d => d.Park == parkId).ToList())
            {
                string path = files.GetLocalFilePath(Path.GetFileName(download.Url), parkId);
                if (download.IsOnDevice != DownloadsUtil.ON_DEVICE || !File.Exists(path) || File.GetLastWriteTimeUtc(path) < lastRefresh)
                {
                    return Task.FromResult(true);
                }
            }
            return Task.FromResult(false);
        }

        /// <summary>
        /// Stores the files of one park's downloads on the device; true when all of them are there.
        /// </summary>
        public static async Task<bool> SyncDownloadsSingleAsync(Parks park)
        {
            CrossLoggingService.Current.Info(TAG + " Storing the downloads of " + park.Id);
            foreach (Downloads download in App.Connection.Table<Downloads>().Where(d => d.Park == park.Id).ToList())
            {
                await DownloadsUtil.StoreDownloadAsync(park, download);
            }
            return App.Connection.Table<Downloads>().Where(d => d.Park == park.Id && (d.IsOnDevice == null || d.IsOnDevice != DownloadsUtil.ON_DEVICE)).Count() == 0;
        }
    }
}
