// This machine's stand-in for the iOS head's downloader (IDownloader).
using System;
using System.IO;
using System.Net.Http;
using calsato.DS;
using Xamarin.Forms;

namespace calsato.Host
{
    /// <summary>
    /// Fetches the file into the app's "downloads" folder and prints where it is stored.
    /// </summary>
    public class Downloader : IDownloader
    {
        static readonly HttpClient Client = new HttpClient();

        public async void DownloadFile(string url)
        {
            try
            {
                var name = Path.GetFileName(new Uri(url).LocalPath);
                var files = DependencyService.Get<IFileService>();
                files.SaveFile(name, await Client.GetByteArrayAsync(url), "downloads");
                FormsHost.WriteLine("[device] downloaded " + url + " to " + files.GetLocalFilePath(name, "downloads"));
            }
            catch (Exception e)
            {
                FormsHost.WriteLine("[device] download of " + url + " failed: " + e.Message);
            }
        }
    }
}
