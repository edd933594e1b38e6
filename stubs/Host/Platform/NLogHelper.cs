// This machine's stand-in for the iOS head's NLogHelperiOS (INLogHelper).
using System.IO;
using calsato.DS;
using Xamarin.Essentials;

namespace calsato.Host
{
    /// <summary>
    /// NLog.config and the log file in the app data folder; either may not exist.
    /// </summary>
    public class NLogHelper : INLogHelper
    {
        public const string ConfigFileName = "NLog.config";
        public const string LogFileName = "calsato.log";

        public string ConfigFilePath
        {
            get { return Path.Combine(FileSystem.AppDataDirectory, ConfigFileName); }
        }

        public static string LogFilePath
        {
            get { return Path.Combine(FileSystem.AppDataDirectory, LogFileName); }
        }

        public string LogData
        {
            get
            {
                var path = LogFilePath;
                if (!File.Exists(path))
                {
                    return string.Empty;
                }
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
