using NLog;
using SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using calsato.DS;
using calsato.Data.Models;
using calsato.Utility;
using Xamarin.Forms;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every Downloads row. The lock guards only this repository's callers.
    /// </summary>
    public static class DownloadsRepo
    {
        public static string TAG = "calsato.Data.Repository.DownloadsRepo.";
        private static object locker = new object();
        public static void DeleteDownloadsAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Downloads>();
            }
        }

        /// <summary>
        /// Refreshes one park from the web API: the park with its child rows (fees, units,
        /// downloads, gallery, amenities), then its downloads' files on the device. True when both
        /// worked.
        /// </summary>
        public static async Task<bool> UpdateDownloadsAndAllParkChildElements(Parks park)
        {
            var result = await App.GeneralRS.AdapterPark(park.Tag ?? park.Id, new CancellationTokenSource());
            return result.Data is Parks stored && await SyncUtil.SyncDownloadsSingleAsync(stored);
        }

        /// <summary>
        /// Takes a park's downloads off the device: their files, their on-device marks and the
        /// park's attachments; the download rows (the park's list) stay.
        /// </summary>
        public static Task DeleteDownloadAndRelated(string parkId)
        {
            var files = DependencyService.Get<IFileService>();
            lock (locker)
            {
                foreach (var download in App.Connection.Table<Downloads>().Where(d => d.Park == parkId).ToList())
                {
                    files.DeleteFile(Path.GetFileName(download.Url), parkId);
                }
                App.Connection.Execute("UPDATE downloads SET on_device = NULL WHERE park = ?", parkId);
                Xamarin.Essentials.Preferences.Remove(new Preference.ParkAttachments(Preference.PARKS_DETAIL_CONTAINER, parkId).Key);
            }
            return Task.CompletedTask;
        }
    }
}
