using System;
using System.IO;
using calsato.DS;
using calsato.iOS;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(FileService))]
namespace calsato.iOS
{
    public class FileService : IFileService
    {
        private string TAG => this.GetType().FullName;

        static string SubDirectory;

        /// <summary>
        /// The location argument is ignored; files always live under wwwroot/temp in the caches
        /// folder.
        /// </summary>
        public void DeleteFile(string name, string location = "temp")
        {
            this.Log().Debug("(+) {0} Name= [{1}]", this.GetType().FullName, name);
            var documentsPath = UIKit.UIApplication.SharedApplication.GetCachesFolder();

            var pathExact = System.IO.Path.Combine(documentsPath, "wwwroot/temp");
            // Creates the folder first so a later write in the same area has a target; no effect
            // if it exists.
            System.IO.Directory.CreateDirectory(pathExact);

            try
            {
                var file = System.IO.Path.Combine(pathExact, name);
                // File.Delete does not throw when the file is missing, so a missing name still
                // logs success.
                File.Delete(file);
                this.Log().Debug("(-) {0}.DeleteFile Success", this.GetType().FullName);
            }
            catch (Exception e)
            {
                this.Log().Error("(!) {0}.DeleteFile Error deleting file {1}\n{2}", this.GetType().FullName, name, e);
            }
        }

        /// <summary>
        /// A null stream or empty name is ignored without logging.
        /// </summary>
        public void SaveFile(string name, Stream data, string location = "temp")
        {
            if (data is null || string.IsNullOrEmpty(name))
                return;

            // Buffers the whole stream in memory before writing, so size is bounded by available
            // memory.
            var memStream = new MemoryStream();
            data.CopyTo(memStream);
            var bytes = memStream.ToArray();
            SaveFile(name, bytes, location);
        }

        public void SaveFile(string name, byte[] bArray, string location = "temp")
        {
            this.Log().Debug("(+) {0}.SaveFile Name= [{1}]", this.GetType().FullName, name);
            var documentsPath = UIKit.UIApplication.SharedApplication.GetCachesFolder();

            var pathExact = System.IO.Path.Combine(documentsPath, "wwwroot/temp");
            System.IO.Directory.CreateDirectory(pathExact);

            // Checked after the folder is created, so a null array still leaves the folder in
            // place.
            if (bArray is null)
                return;

            try
            {
                // Combine returns the second part as-is if name is rooted, so an absolute name
                // escapes the temp folder.
                name = System.IO.Path.Combine(pathExact, name);
                // Overwrites any existing file of the same name.
                System.IO.File.WriteAllBytes(name, bArray);
                this.Log().Debug("(=) {0}.SaveFile Success # Name= [{1}]", this.GetType().FullName, name);
            }
            catch (Exception e)
            {
                this.Log().Error("(!) {0}.SaveFile Name = [{1}]\nException # {2}", this.GetType().FullName, name, e);
            }
        }
    }
}
