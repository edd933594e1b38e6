using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Repositories;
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
            IProgressDialog ignored = null;

            //nlog
            CrossLoggingService.Current.Debug(TAG + " Pulling saved locations.");

            //get ui components
            if (cts == null)
            {
                ignored = UserDialogs.Instance.Loading(AppResources.LoadImages);
            }
            bool scanPassed = false;

            //set counter for success and analytics
            string totalDownloaded;

            //get all saved image locations
            List<Saved> saved = await SavedRepository.GetAllSavedAssetLocations();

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
                    CrashAnalyticsUtil.TrackError(e);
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
                totalDownloaded = $"{TAG} Playing Cards for {saved.Count()} cards.";

                //preconditions
                if (ignored != null)
                {
                    // The dialog is hidden only if this call created it, which happens when cts
                    // was null.
                    ignored.Hide();
                }

                //set flag
                scanPassed = true;

                //nlog
                CrossLoggingService.Current.Debug(totalDownloaded);

                //analytics
                CrashAnalyticsUtil.TrackTrail(totalDownloaded);
            }
            catch (Exception e)
            {
                //nlog
                CrossLoggingService.Current.Error(TAG + " Failed to display icons.", e);

                //analytics
                CrashAnalyticsUtil.TrackError(e);
            }

            //return
            return scanPassed;
        }
    }
}
