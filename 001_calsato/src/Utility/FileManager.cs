using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using calsato.DS;
using calsato.Data.Models;
using Xamarin.Forms;

namespace calsato.Utility
{
    /// <summary>
    /// Media the app keeps on the device, in the platform's folders under the app data folder
    /// (IFileService): gallery and activity images in the park's folder, maps in Maps/{park},
    /// news items in News. A Create returns 0 or less when nothing new was stored (already there,
    /// or the fetch failed).
    /// </summary>
    public static class FileManager
    {
        public static readonly string NEWS_DIR = "News";

        private static IFileService Files => DependencyService.Get<IFileService>();

        public static Task<int> CreateAMediaBlobFile(Parks park, Gallery image)
        {
            return Store(park.Id, image.Url, false);
        }

        public static Task<int> CreateAMapBlobFile(string parkId, Downloads map)
        {
            return Store(Path.Combine(Constants.MAPS_DIR, parkId), map.Url, false);
        }

        public static Task DeleteAllMapBlobs()
        {
            var maps = Files.GetLocalDirectory(Constants.MAPS_DIR);
            foreach (var folder in Directory.GetDirectories(maps)) Directory.Delete(folder, true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// An activity's image; initialize stores it again even when it is there.
        /// </summary>
        public static Task<int> CreateANatureImageBlobFile(SubFeature subfeature, bool initialize)
        {
            return Store(subfeature.ParkId, subfeature.ImageUrl, initialize);
        }

        /// <summary>
        /// A notice as a page to read offline: 2 when stored now, 1 when it was there already;
        /// replace stores it again (a notice not yet started may still change).
        /// </summary>
        public static Task<int> CreateANewsItemMediaBlobFile(Notices news, bool replace = false)
        {
            var name = news.Uuid + ".html";
            if (!replace && Files.FileExists(name, NEWS_DIR)) return Task.FromResult(1);
            Files.SaveFile(name, Encoding.UTF8.GetBytes("<html><body><h1>" + news.Title + "</h1>" + news.Message + "</body></html>"), NEWS_DIR);
            return Task.FromResult(2);
        }

        /// <summary>
        /// Bytes taken by the stored news items.
        /// </summary>
        public static Task<double> GetNewsItemMediaBlobStorageUsageTotal()
        {
            return Task.FromResult((double)new DirectoryInfo(Files.GetLocalDirectory(NEWS_DIR)).GetFiles().Sum(f => f.Length));
        }

        private static Task<int> Store(string folder, string url, bool replace)
        {
            if (string.IsNullOrEmpty(url)) return Task.FromResult(-1);
            var name = Path.GetFileName(url);
            if (!replace && Files.FileExists(name, folder)) return Task.FromResult(0);
            FileUtil.StoreParkAssetDownloadToFileSystem(folder, url);
            return Task.FromResult(Files.FileExists(name, folder) ? 1 : -1);
        }
    }
}
