using System;
using System.IO;
using System.Net.Http;
using calsato.DS;
using calsato.iOS.DS;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(DownloaderiOS))]
namespace calsato.iOS.DS
{
    /// <summary>
    /// Fetches the file into the app's "downloads" folder, then hands it to the system, which
    /// offers it to the app that takes it (an event's calendar file to Calendar).
    /// </summary>
    public class DownloaderiOS : IDownloader
    {
        public async void DownloadFile(string url)
        {
            try
            {
                var name = Path.GetFileName(new Uri(url).LocalPath);
                var files = DependencyService.Get<IFileService>();
                using (var client = new HttpClient())
                {
                    files.SaveFile(name, await client.GetByteArrayAsync(url), "downloads");
                }
                await Launcher.OpenAsync(new OpenFileRequest(name, new ReadOnlyFile(files.GetLocalFilePath(name, "downloads"))));
            }
            catch (Exception e)
            {
                this.Log().Error("(!) {0}.DownloadFile {1}\n{2}", this.GetType().FullName, url, e);
            }
        }
    }
}
