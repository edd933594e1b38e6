using System;
using calsato.Data.Models;
using calsato.Data.Repository;
using calsato.Data.ViewModel;
using calsato.Utility.NLog;

namespace calsato.Utility
{
    /// <summary>
    /// Refreshes the downloads of the one park passed to the constructor.
    /// </summary>
    public class ParkThreader
    {
        //record manager objects
        private Parks _park;

        //tags
        private string TAG => "[" + GetType().Name + "]";

        //constructor
        public ParkThreader(Parks park)
        {
            _park = park;
        }

        //refreshes park downloads and services based on threshold (will then do image display sequence)
        public async void LoadDownloadsAndPullParkData()
        {
            //nlog
            CrossLoggingService.Current.Debug(TAG + " Thread Beginning for " + _park.Id);

            //attempt to pull down park data and services from backend (if necessary)
            try
            {
                // The old downloads are deleted and then synced again, in that order, only when an
                // update is reported. Any exception from these steps is logged and swallowed, and
                // async void means callers cannot await the work.
                if (await SyncUtil.IsDownloadUpdateAvailable(_park.Id, _park.Modified))
                {
                    await DownloadsRepo.DeleteDownloadAndRelated(_park.Id);
                    await SyncUtil.SyncDownloadsSingleAsync(_park);
                }
            }
            catch (Exception)
            {
                //nlog
                CrossLoggingService.Current.Debug(TAG + " Thread Exception thrown for " + _park.Id);
            }
        }
    }
}
