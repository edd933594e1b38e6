using Plugin.Connectivity;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Services;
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
            // Marks a matching stored download as on the device, fetches its file and records it
            // in the park's attachments. Returns true in every case, including when no row matches
            // or GenericYear is null.
            Logger.Info(TAG, "StoreDownloadAsync() - generic_year: {0}, generic_asset: {1}, square month : {2}, File Name : {3}.", download.GenericYear, download.GenericAssetType, download.SquareMonth, download.FileName);
            Logger.Info(TAG, "StoreDownloadAsync() - park list link : {0}", download.ParkListLink);

            // this will have the park and downloads
            if (download.GenericYear != null)
            {
                // All five fields must match. If several rows share them, only the first is
                // updated.
                Downloads foundDownload = DbContext.Connection.Table<Downloads>().Where(x => x.SquareMonth == download.SquareMonth).Where(x => x.ParkCode == download.ParkCode).Where(x => x.FileName == download.FileName).Where(x => x.GenericAssetType == download.GenericAssetType).Where(x => x.ParksName == download.ParksName).FirstOrDefault();
                if(foundDownload != null) {
                    FileUtil.StoreParkAssetImageToFileSystem(park.GetParkCode(), foundDownload.ParkListLink);
                    Preferences.ParkAttachments parkAttachment = new Preferences.ParkAttachments(Preferences.PARKS_DETAIL_CONTAINER, park.Park);

                    if (foundDownload.GenericYear != null)    // from gopher
                    {
                        // Any asset type other than facility, trail or interactive map still
                        // updates the row but adds no attachment.
                        if (foundDownload.GenericAssetType == Constants.DOWNLOAD_TYPE_FACILITY) parkAttachment.Facilities.Add(download.FileName);
                                                    else if (foundDownload.GenericAssetType == Constants.DOWNLOAD_TYPE_TRAIL) parkAttachment.Trails.Add(download.FileName);
                        else if (foundDownload.GenericAssetType == Constants.DOWNLOAD_TYPE_INTERACTIVE) parkAttachment.InteractiveMaps.Add(download.FileName);
                    }
                    // The flag is saved even when the file fetch failed, because
                    // StoreParkAssetImageToFileSystem logs errors instead of throwing.
                    foundDownload.IsOnDevice = ON_DEVICE;
                    DbContext.Connection.Update(foundDownload);

                    Preferences.Set(parkAttachment);
                }

                return true;
            }

        return true;
    }
    } // class DownloadsUtil
} // namespace calsato.Utility
