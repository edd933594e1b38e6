/*
 * Downloads park assets into a park's folder through the platform file service, and turns an HTML
 * page into a phone-friendly temporary file. Both download methods wait synchronously for an HTTP
 * GET. They save the body only for a 200 response with at least one byte, under the URL's last
 * path segment. The image method first requires the URL text to name an image download type.
 * Failures are logged, not thrown, so callers learn the outcome by checking for the file, as
 * DownloadsUtil does.
 */
using Plugin.Connectivity;
using System;
using System.Runtime.CompilerServices;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using System.IO;
using calsato.DS;
using Xamarin.Forms;

namespace calsato.Utility
{
    public static class FileUtil
    {
        // tag
        public static string TAG = "FileUtil";

        #region Asset Retrieval
        /// <summary>
        /// park names the folder the file service saves into, and asset is the download URL. A null
        /// asset throws from the URL check, which runs before the try, so that error reaches the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StoreParkAssetImageToFileSystem(string park, string asset)
        {
            Logger.Info(TAG, "StoreParkAssetImageToFileSystem() - downloadLink:{0}, park:{1}.", asset, park);

            // The check reads the URL text, not the download row. A URL passes only if it contains
            // "Facility Image", "Trail Image" or "Interactive Map" literally, compared
            // case-sensitively.
            if((!asset.Contains(Constants.DOWNLOAD_TYPE_FACILITY)) &&
                (!asset.Contains(Constants.DOWNLOAD_TYPE_TRAIL)) &&
                (!asset.Contains(Constants.DOWNLOAD_TYPE_INTERACTIVE))){
                    Logger.Error(TAG, "StoreParkAssetImageToFileSystem() - Url {0} doesn't belong to facility, trail or interactive map.", asset);
                    return;
                }
            try
            {
                var handler = new System.Net.Http.HttpClientHandler();
                using (var http = new System.Net.Http.HttpClient(handler))
                {
                    var responseBuilder = http.GetAsync(asset);
                    // Result blocks the calling thread until the response arrives. A network
                    // failure surfaces here as an exception and ends in the catch below.
                    var response = responseBuilder.Result;

                    // Any status other than 200, including other 2xx codes, is dropped with no log
                    // line.
                    if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        if(response.IsSuccessStatusCode)
                        {
                            var resultBytes = response.Content.ReadAsByteArrayAsync().Result;

                            // An empty body only logs a warning, and nothing is written.
                            if (resultBytes != null && resultBytes.Length > 0)
                            {
                                var resultStream = new System.IO.MemoryStream(resultBytes);

                                // The file is saved under the URL's last segment, so a URL ending
                                // in /maps/trail.png becomes trail.png in the park's folder.
                                // DownloadsUtil looks the file up under the same name and park id.
                                DependencyService.Get<IFileService>().SaveFile(Path.GetFileName(asset), resultStream, park);
                                Logger.Debug(TAG, "StoreParkAssetImageToFileSystem() - The file was a success.");
                            }
                            else
                            {
                                Logger.Warn(TAG, "StoreParkAssetImageToFileSystem() - The result returned 0 bytes.");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(TAG, "StoreParkAssetImageToFileSystem() - Exception: {0}.", e.Message);
            }
        }

        /// <summary>
        /// Same path as the image method, but without the URL check, so any kind of file is
        /// accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StoreParkAssetDownloadToFileSystem(string park, string asset)
        {
            Logger.Info(TAG, "StoreParkAssetDownloadToFileSystem() - downloadLink:{0}, park:{1}.", asset, park);

            try
            {
                var handler = new System.Net.Http.HttpClientHandler();
                using (var http = new System.Net.Http.HttpClient(handler))
                {
                    var responseBuilder = http.GetAsync(asset);
                    var response = responseBuilder.Result;

                    if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        if(response.IsSuccessStatusCode)
                        {
                            var resultBytes = response.Content.ReadAsByteArrayAsync().Result;

                            if (resultBytes != null && resultBytes.Length > 0)
                            {
                                var resultStream = new System.IO.MemoryStream(resultBytes);
                                //Write to file
                                DependencyService.Get<IFileService>().SaveFile(Path.GetFileName(asset), resultStream, park);
                                Logger.Debug(TAG, "StoreParkAssetDownloadToFileSystem() - The file was a success.");
                            }
                            else
                            {
                                Logger.Warn(TAG, "StoreParkAssetDownloadToFileSystem() - The result returned 0 bytes.");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(TAG, "StoreParkAssetDownloadToFileSystem() - Exception: {0}.", e.Message);
            }
        }

        /// <summary>
        /// A null text is logged and skipped. An empty text passes every Replace unchanged and is
        /// written as an empty file. Each Replace changes every match, not just the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StoreHtmlToTemp(string htmlText)
        {
            Logger.Info(TAG, "StoreHtmlToTemp() - ");

            if(htmlText == null){
                Logger.Error(TAG, "StoreHtmlToTemp() - Html appears to be empty.");                
                return;
            }

            if (!Preference.IsPreferenceFileCreated)
                Preference.InitializeSharedPreference();

            try
            {
                var filename = "updated.html";
                var bootstrap = "https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/css/bootstrap.min.css";
                var integrity = "sha384-BVYiiSIFeK1dGmJRAkycuHAHRg32OmUcww7on3RYdg4Va+PmSTsz/K68vbdEjh4u";
                var bootstrapLink = "<link rel=\"stylesheet\" href=\"" + bootstrap + "\"" + " " +
                                    "integrity=" + "\"" + integrity + "\"" + " " + "crossorigin=\"anonymous\">";

                //Modify html so that mobile screen properly resizes objects
                if(htmlText.Contains("viewport")) {
                    // Any mention of viewport takes this branch, even in body text. Only a literal
                    // width=960 is rewritten, so a viewport with any other width is kept as it is.
                    htmlText = htmlText.Replace("width=960", "width=device-width, initial-scale=1, user-scalable=no");
                }
                else {
                    // The meta tag is added only after a bare <head>, so a head tag that has
                    // attributes gets no viewport tag.
                    htmlText = htmlText.Replace("<head>", "<head><meta name=\"viewport\" content=\"width=device-width, initial-scale=1, user-scalable=no\">");
                }
                
                //Table scale size down to start with 
                htmlText = htmlText.Replace("<table>", "<table class=\"table\" border=\"1\">");

                //Add boostrap styling
                htmlText = htmlText.Replace("</head>", bootstrapLink + "</head>");

                //Delete temporary file then write html document
                DependencyService.Get<IFileService>().DeleteFile(filename);
                // The old file is deleted first, so each call replaces the previous page under the
                // fixed name. For example, "<head><title>T</title></head><table>" with no viewport
                // is written as the head with the meta tag, the title and the stylesheet link,
                // followed by a table tag with the table class and border 1.
                DependencyService.Get<IFileService>().SaveFile(filename, System.Text.Encoding.UTF8.GetBytes(htmlText));
                Logger.Debug(TAG, "StoreHtmlToTemp() - The file was a success.");
            }
            catch (Exception e)
            {
                Logger.Error(TAG, "StoreHtmlToTemp() - Exception: {0}.", e.Message);
            }
        }
        #endregion
    } // class FileUtil
} // namespace calsato.Utility
