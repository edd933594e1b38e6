using Plugin.Connectivity;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.DS;
using Xamarin.Forms;
using calsato.Data.ViewModel;
using Flurl;
using Flurl.Http;
using System.IO;

namespace calsato.Utility
{
    public static class DownloadsUtil
    {
        // tag
        public static string TAG = "DownloadsUtil";

        // message
        public static readonly string ON_DEVICE = "On this Device";
        public static readonly string NOT_ON_DEVICE = "Download";
        public static readonly string DOWNLOADING = "Downloading";
        public static readonly string WEB_ONLY = "View Online";

        // previously we are downloading park downloads once park's are in saved list but now we are downloading only if park exixts in the download list
        public async static Task<bool> StoreDownloadAsync(Parks park, Downloads download)
        {
            // Fetches the file of a matching stored download, marks the row as on the device when
            // the file is there and records it in the park's attachments. Returns true in every
            // case, including when no row matches or the download has no checksum.
            Logger.Info(TAG, "StoreDownloadAsync() - generic_year: {0}, generic_asset: {1}, square month : {2}, File Name : {3}.", download.Checksum, download.Type, download.File, download.Filename);
            Logger.Info(TAG, "StoreDownloadAsync() - park list link : {0}", download.Url);

            // this will have the park and downloads
            if (download.Checksum != null)
            {
                // All five fields must match. If several rows share them, only the first is
                // updated.
                Downloads foundDownload = App.Connection.Table<Downloads>().Where(x => x.File == download.File).Where(x => x.Park == download.Park).Where(x => x.Filename == download.Filename).Where(x => x.Type == download.Type).Where(x => x.Title == download.Title).FirstOrDefault();
                if(foundDownload != null) {
                    // Only the three image kinds pass the image method's URL check; other files
                    // (park maps, KML trails, guides) are stored as they are.
                    if (IsImage(foundDownload)) FileUtil.StoreParkAssetImageToFileSystem(park.Id, foundDownload.Url);
                    else FileUtil.StoreParkAssetDownloadToFileSystem(park.Id, foundDownload.Url);
                    Preference.ParkAttachments parkAttachment = new Preference.ParkAttachments(Preference.PARKS_DETAIL_CONTAINER, park.Id);

                    if (foundDownload.Checksum != null)    // from gopher
                    {
                        // Any asset type other than facility, trail or interactive map still
                        // updates the row but adds no attachment.
                        if (foundDownload.Type == Constants.DOWNLOAD_TYPE_FACILITY) parkAttachment.Facilities.Add(download.Filename);
                                                    else if (foundDownload.Type == Constants.DOWNLOAD_TYPE_TRAIL) parkAttachment.Trails.Add(download.Filename);
                        else if (foundDownload.Type == Constants.DOWNLOAD_TYPE_INTERACTIVE) parkAttachment.InteractiveMaps.Add(download.Filename);
                    }
                    // The fetch logs its errors instead of throwing, so the mark follows the file.
                    foundDownload.IsOnDevice = DependencyService.Get<IFileService>().FileExists(Path.GetFileName(foundDownload.Url), park.Id) ? ON_DEVICE : NOT_ON_DEVICE;
                    App.Connection.Execute("UPDATE downloads SET on_device = ? WHERE park = ? AND url = ?", foundDownload.IsOnDevice, foundDownload.Park, foundDownload.Url);

                    Preference.Set(parkAttachment);
                }

                return true;
            }

        return true;
    }

        /// <summary>
        /// Facility and trail images and interactive maps are images; a KML trail or a park guide
        /// is a file.
        /// </summary>
        public static bool IsImage(Downloads download)
        {
            return download.Type == Constants.DOWNLOAD_TYPE_FACILITY || download.Type == Constants.DOWNLOAD_TYPE_TRAIL || download.Type == Constants.DOWNLOAD_TYPE_INTERACTIVE;
        }

        /// <summary>
        /// Interactive maps and KML trail maps are the park's maps.
        /// </summary>
        public static bool IsMap(Downloads download)
        {
            return download.Type == Constants.DOWNLOAD_TYPE_INTERACTIVE || download.Type == Constants.DOWNLOAD_TYPE_KML;
        }
    } // class DownloadsUtil
} // namespace calsato.Utility
