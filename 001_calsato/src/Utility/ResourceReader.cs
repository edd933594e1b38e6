using System;
using System.IO;
using System.Linq;
using System.Reflection;
using calsato.Data.Models;
using calsato.Utility.NLog;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Utility
{
    public static partial class ResourceReader
    {
        //tags
        public static string TAG = "[" + typeof(ResourceReader).Name + "]";

        /// <summary>
        /// Copies a park's embedded full and thumb images into the cache. The resource name is the
        /// Xamarin_App prefix, the feature prefix and fileName. For park "abc" and "x.png" that is
        /// "Xamarin_App.Resources.Images.abc.Assets.Full.x.png". A missing resource gives a null
        /// stream, so the copy throws (the file is closed all the same).
        /// </summary>
        public static void StoreImageAssetToFile(string park, string fileName)
        {
            //nlog
            CrossLoggingService.Current.Info(TAG + " Issue Zombie Park Request: " + fileName);

            //vars
            string external = FileSystem.CacheDirectory;
            int skipDirectory = ("Xamarin_App.Resources.Images." + park + ".Assets.").Count();
            string path;

            //nlog
            CrossLoggingService.Current.Info(TAG + " Verdict is Zombie.");

            //features
            InstallationSetup.PackageFeatures features = new InstallationSetup.PackageFeatures();
            // Each prefix is used both as the resource name prefix and as the path segment under
            // the park folder.
            features.FULL = "Resources.Images." + park + ".Assets.Full.";
            features.THUMB = "Resources.Images." + park + ".Assets.Thumb.";

            //attempt to store a full feature
            path = Path.Combine(external, park, features.FULL);
            // Backslashes become slashes, then a drive separator is restored. For example
            // "C:\c\abc" becomes "C:/c/abc" and then "C:\c/abc".
            path = path.Replace("\\", "/").Replace(":/", ":\\");
            GenerateFolder(path);
            // No separator is added, so the file is written in the park folder under the prefix
            // plus fileName, such as "Resources.Images.abc.Assets.Full.x.png".
            FileStream stream = File.Create(path + fileName);
            using (stream) Assembly.GetExecutingAssembly().GetManifestResourceStream("Xamarin_App." + features.FULL + fileName).CopyTo(stream);
            CrossLoggingService.Current.Info(TAG + " File created: " + path + fileName);

            //attempt to store a thumb feature
            path = Path.Combine(external, park, features.THUMB);
            path = path.Replace("\\", "/").Replace(":/", ":\\");
            GenerateFolder(path);
            // The thumb copy follows the same naming rule with the Thumb prefix.
            stream = File.Create(path + fileName);
            using (stream) Assembly.GetExecutingAssembly().GetManifestResourceStream("Xamarin_App." + features.THUMB + fileName).CopyTo(stream);
            CrossLoggingService.Current.Info(TAG + " File created: " + path + fileName);

            //nlog
            CrossLoggingService.Current.Info(TAG + " Zombie Exorcised: " + fileName);
        }

        //download resource reader
        public static void StoreDownloadAssetToFile(string park, string fileName)
        {
            //nlog
            CrossLoggingService.Current.Info(TAG + " Issue Zombie Download: " + fileName);

            //vars
            string external = FileSystem.CacheDirectory;
            int skipDirectory = ("Xamarin_App.Resources.Downloads." + park + ".").Count();
            string path;

            //nlog
            CrossLoggingService.Current.Info(TAG + " Verdict is Zombie.");

            //attempt to store
            path = Path.Combine(external, park);
            path = path.Replace("\\", "/").Replace(":/", ":\\");
            GenerateFolder(path);
            // Here a "/" is added, so the file lands at <cache>/<park>/<fileName>. It is read from
            // "Xamarin_App.Resources.Downloads.<park>.<fileName>".
            FileStream stream = File.Create(path + "/" + fileName);
            using (stream) Assembly.GetExecutingAssembly().GetManifestResourceStream("Xamarin_App.Resources.Downloads." + park + "." + fileName).CopyTo(stream);
            CrossLoggingService.Current.Info(TAG + " File created: " + path + "/" + fileName);

            //nlog
            CrossLoggingService.Current.Info(TAG + " Zombie Exorcised: " + fileName);
        }
    }
}
