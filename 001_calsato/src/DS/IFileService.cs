/*
 * Platform file-storage contract to save, load, test, delete and locate files by name, plus an MD5
 * of a given path.
 */
using System.IO;

namespace calsato.DS
{
    public interface IFileService
    {
        /// <summary>
        /// Every member that takes a location defaults it to "temp".
        /// </summary>
        bool FileExists(string name, string location = "temp");

        void SaveFile(string name, Stream data, string location = "temp");

        void SaveFile(string name, byte[] bArray, string location = "temp");

        FileStream LoadFile(string name, string location = "temp");

        void DeleteFile(string name, string location = "temp");

        string GetLocalFilePath(string name, string location = "temp");

        string GetLocalDirectory(string location = "temp");

        string CalculateMD5(string path);
    }
}
