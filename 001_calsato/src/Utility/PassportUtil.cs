using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.Repository;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using calsato.Utility.NLog;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Utility
{
    public static class PassportUtil
    {
        //tags
        public static string TAG = "[" + typeof(PassportUtil).Name + "]";

        /// <summary>
        /// Sets an image on every saved asset. A loading dialog is shown only when no token source
        /// is passed. The method returns true once cleanup runs, even if some assets failed.
        /// </summary>
        public static async Task<bool> LoadAllSavedLocationDisplay(CancellationTokenSource cts = null)
        {
            //in case we don't fire the dialog
            IProgressDialog loadingDialog = null;

            //nlog
            CrossLoggingService.Current.Debug(TAG + " Pulling saved locations.");

            //get ui components
            if (cts == null)
            {
                loadingDialog = UserDialogs.Instance.Loading(AppResource.LoadImages);
            }
            bool scanPassed = false;

            //set counter for success and analytics
            string summary;

            //get all saved image locations
            List<Saved> saved = await SavedRepo.GetAllSavedAssetLocations();

            foreach (Saved asset in saved)
            {
                try
                {
                    //use thumb or hook into full
                    if (asset.FullLocation == null)
                    {
                        // The image is set on the main thread. The callback is only queued, so it
                        // may run after this loop has finished.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            // With no full location the thumb is used. If neither location is set,
                            // Image is left as it was.
                            if (asset.ThumbLocation != null)
                            {
                                asset.Image = ImageSource.FromFile(asset.ThumbLocation);
                            }
                        });
                    }
                    else
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            asset.Image = ImageSource.FromFile(asset.FullLocation);
                        });
                    }
                }
                catch (Exception e)
                {
                    //nlog
                    CrossLoggingService.Current.Error(TAG + " Failed to display saved asset.", e);
                    Logger.LogError(e.Message);
                    // A failing asset is logged and skipped, and the remaining assets still load.
                    continue;
                }
            }

            // Fixed two-second wait before the dialog is hidden and the count is logged.
            await Task.Delay(2000);

            //clean up
            try
            {
                //mark
                summary = $"{TAG} Playing Cards for {saved.Count()} cards.";

                //preconditions
                if (loadingDialog != null)
                {
                    // The dialog is hidden only if this call created it, which happens when cts
                    // was null.
                    loadingDialog.Hide();
                }

                //set flag
                scanPassed = true;

                //nlog
                CrossLoggingService.Current.Debug(summary);

                //analytics
                Logger.LogEvent(summary);
            }
            catch (Exception e)
            {
                //nlog
                CrossLoggingService.Current.Error(TAG + " Failed to display icons.", e);

                //analytics
                Logger.LogError(e.Message);
            }

            //return
            return scanPassed;
        }

        /// <summary>
        /// Records a visit to the park on the day (a check-in): the passport table and the park's
        /// visit file hold it at once, then PassportRS takes it, to the web API when signed in and
        /// to the local repository when signed out.
        /// </summary>
        public static async Task<Passport> SaveVisitAsync(Parks park, DateTime visitDate)
        {
            var user = App.UserContext;
            var visit = new Passport(user?.DisplayableId ?? user?.Username, park.Name, visitDate) { CreateDate = DateTime.Now, UpdateDate = DateTime.Now };
            PassportRepo.SavePassport(visit);
            await App.PassportRS.SavePassportListAsync(new List<Passport> { visit }, user);
            return visit;
        }

        /// <summary>
        /// Signed in, brings the passport table up to date with the web API: the visits not sent
        /// yet go up first, then the server's come down, all of them the first time and after that
        /// the ones changed since the last sync, a deleted one removed here too. Signed out the
        /// table is the passport and nothing is exchanged. False when the list could not be had.
        /// </summary>
        public static async Task<bool> SyncPassportAsync(UserContext user)
        {
            if (string.IsNullOrWhiteSpace(user?.IdToken)) return true;
            var start = DateTime.Now;
            var unsent = App.Connection.Table<Passport>().Where(p => p.Modified == true || p.SyncStatus == null || p.SyncStatus != SYNCED).ToList();
            unsent.ForEach(p => p.Modified = false);
            await App.PassportRS.SavePassportListAsync(unsent, user);

            var lastSync = SyncDateRepo.GetSyncDate(App.Connection, DBTable.PASSPORT);
            string body;
            if (lastSync == DateTime.MinValue)
            {
                body = await App.PassportRS.GetPassport(user);
            }
            else
            {
                var result = await App.PassportRS.GetPassport(lastSync, user);
                body = result.Success ? result.value : null;
            }
            if (string.IsNullOrEmpty(body)) return false;

            foreach (var visit in JsonConvert.DeserializeObject<List<Passport>>(body))
            {
                if (visit.Deleted == true)
                {
                    await PassportRepo.Delete(visit);
                    PassportRepo.WriteVisitFile(visit.ParkName);
                }
                else
                {
                    visit.SyncStatus = SYNCED;
                    PassportRepo.SavePassport(visit);
                }
            }
            App.Repo.UpdateSyncDate(DBTable.PASSPORT, start, SYNCED);
            return true;
        }

        /// <summary>
        /// A visit the web API has taken (Passport.SyncStatus).
        /// </summary>
        public static readonly string SYNCED = "synced";
    }
}
