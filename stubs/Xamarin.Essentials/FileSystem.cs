// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The app's folders live under CALSATO_HOME, or ~/.calsato when it is unset: "data" for app
    /// data and "cache" for the cache. The variable is read on every call and the folder is created
    /// when missing.
    /// </summary>
    public static class FileSystem
    {
        public static string AppDataDirectory => Folder("data");

        public static string CacheDirectory => Folder("cache");

        static string Folder(string name)
        {
            var root = Environment.GetEnvironmentVariable("CALSATO_HOME");
            if (string.IsNullOrWhiteSpace(root))
            {
                var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                if (string.IsNullOrEmpty(home))
                {
                    home = Environment.GetEnvironmentVariable("HOME");
                }
                if (string.IsNullOrEmpty(home))
                {
                    throw new InvalidOperationException("Neither CALSATO_HOME nor a home folder is set.");
                }
                root = Path.Combine(home, ".calsato");
            }
            var folder = Path.Combine(Path.GetFullPath(root), name);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
