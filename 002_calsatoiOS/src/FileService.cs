/*
 * Keeps the app's files in one folder per location under a wwwroot folder, and is registered for
 * IFileService. Every path passes through GetLocalDirectory, which maps the location to its root
 * and creates the folder on each call. Delete and save catch and log their errors. Load and MD5
 * let exceptions reach the caller. The stream overload of SaveFile buffers the data and hands it
 * to the byte-array overload.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using calsato.DS;
using calsato.iOS;
using UIKit;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(FileService))]
namespace calsato.iOS
{
    public class FileService : IFileService
    {
        private string TAG => this.GetType().FullName;

        static string SubDirectory;

        /// <summary>
        /// File.Delete does nothing when the file is absent, so a missing file still logs Success.
        /// Other IO errors are caught and logged, never thrown.
        /// </summary>
        public void DeleteFile(string name, string location = "temp")
        {
            this.Log().Debug("(+) {0} Name= [{1}]", this.GetType().FullName, name);
            var directory = GetLocalDirectory(location);
            System.IO.Directory.CreateDirectory(directory);

            try
            {
                var file = System.IO.Path.Combine(directory, name);
                File.Delete(file);
                this.Log().Debug("(-) {0}.DeleteFile Success", this.GetType().FullName);
            }
            catch (Exception e)
            {
                this.Log().Error("(!) {0}.DeleteFile Error deleting file {1}\n{2}", this.GetType().FullName, name, e);
            }
        }

        public void SaveFile(string name, Stream data, string location = "temp")
        {
            // A null stream or an empty name returns without writing. Otherwise the stream is read
            // from its current position to its end into memory.
            if (data is null || string.IsNullOrEmpty(name))
                return;

            var memStream = new MemoryStream();
            data.CopyTo(memStream);
            var bytes = memStream.ToArray();
            SaveFile(name, bytes, location);
        }

        public void SaveFile(string name, byte[] bArray, string location = "temp")
        {
            this.Log().Debug("(+) {0}.SaveFile Name= [{1}]", this.GetType().FullName, name);
            var directory = GetLocalDirectory(location);
            System.IO.Directory.CreateDirectory(directory);

            // The folder is created before this check, so a null array leaves the folder in place
            // but writes no file.
            if (bArray is null)
                return;

            try
            {
                // name becomes the full path, which the logs then show. WriteAllBytes replaces any
                // existing file of that name.
                name = System.IO.Path.Combine(directory, name);
                System.IO.File.WriteAllBytes(name, bArray);
                this.Log().Debug("(=) {0}.SaveFile Success # Name= [{1}]", this.GetType().FullName, name);
            }
            catch (Exception e)
            {
                this.Log().Error("(!) {0}.SaveFile Name = [{1}]\nException # {2}", this.GetType().FullName, name, e);
            }
        }

        public bool FileExists(string name, string location = "temp")
        {
            return File.Exists(GetLocalFilePath(name, location));
        }

        /// <summary>
        /// Opens the file for reading; a missing file throws FileNotFoundException.
        /// </summary>
        public FileStream LoadFile(string name, string location = "temp")
        {
            this.Log().Debug("(+) {0}.LoadFile Name= [{1}]", this.GetType().FullName, name);
            return new FileStream(GetLocalFilePath(name, location), FileMode.Open, FileAccess.Read);
        }

        public string GetLocalFilePath(string name, string location = "temp")
        {
            return System.IO.Path.Combine(GetLocalDirectory(location), name);
        }

        /// <summary>
        /// One folder per location, created when missing: "temp" under the caches folder
        /// (caches/wwwroot/temp), any other location under the app data folder
        /// (app data/wwwroot/location).
        /// </summary>
        public string GetLocalDirectory(string location = "temp")
        {
            // Null and empty both become temp, so GetLocalDirectory(null) and GetLocalDirectory()
            // give the same caches/wwwroot/temp folder.
            if (string.IsNullOrEmpty(location))
                location = "temp";

            var root = location == "temp" ? UIApplication.SharedApplication.GetCachesFolder() : FileSystem.AppDataDirectory;
            var directory = System.IO.Path.Combine(root, "wwwroot", location);
            // CreateDirectory does nothing when the folder exists, so every path getter here also
            // makes sure its folder is present.
            System.IO.Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// The file's MD5 hash as lower-case hex.
        /// </summary>
        public string CalculateMD5(string path)
        {
            // A missing path throws from File.OpenRead. MD5 yields 16 bytes, so the result is
            // always 32 characters.
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
            {
                var hash = md5.ComputeHash(stream);
                var text = new StringBuilder(hash.Length * 2);
                // x2 writes each byte as two lower-case digits, for example 10 as 0a, which keeps
                // every byte the same width.
                foreach (var b in hash)
                    text.Append(b.ToString("x2"));
                return text.ToString();
            }
        }
    }
}
