// This machine's stand-in for the iOS head's FileService (IFileService).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using calsato.DS;
using Xamarin.Essentials;

namespace calsato.Host
{
    /// <summary>
    /// Files live in one folder per location: "temp" under the cache directory, any other
    /// location under the app data directory.
    /// </summary>
    public class FileService : IFileService
    {
        public bool FileExists(string name, string location = "temp")
        {
            return File.Exists(GetLocalFilePath(name, location));
        }

        public void SaveFile(string name, Stream data, string location = "temp")
        {
            if (data == null || string.IsNullOrEmpty(name))
            {
                return;
            }
            using (var copy = new MemoryStream())
            {
                data.CopyTo(copy);
                SaveFile(name, copy.ToArray(), location);
            }
        }

        public void SaveFile(string name, byte[] bArray, string location = "temp")
        {
            if (bArray == null || string.IsNullOrEmpty(name))
            {
                return;
            }
            File.WriteAllBytes(GetLocalFilePath(name, location), bArray);
        }

        public FileStream LoadFile(string name, string location = "temp")
        {
            return new FileStream(GetLocalFilePath(name, location), FileMode.Open, FileAccess.Read);
        }

        public void DeleteFile(string name, string location = "temp")
        {
            var path = GetLocalFilePath(name, location);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public string GetLocalFilePath(string name, string location = "temp")
        {
            return Path.Combine(GetLocalDirectory(location), name);
        }

        public string GetLocalDirectory(string location = "temp")
        {
            if (string.IsNullOrEmpty(location))
            {
                location = "temp";
            }
            var root = location == "temp" ? FileSystem.CacheDirectory : FileSystem.AppDataDirectory;
            var directory = Path.Combine(root, "wwwroot", location);
            Directory.CreateDirectory(directory);
            return directory;
        }

        public string CalculateMD5(string path)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
            {
                var hash = md5.ComputeHash(stream);
                var text = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    text.Append(b.ToString("x2"));
                }
                return text.ToString();
            }
        }
    }
}
