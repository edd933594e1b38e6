using System.IO;

namespace calsato.Utility
{
    public static partial class ResourceReader
    {
        private static void GenerateFolder(string path)
        {
            Directory.CreateDirectory(path);
        }
    }

    /// <summary>
    /// Where a park's packaged images are: the resource name prefixes of the full and the thumb
    /// images.
    /// </summary>
    public static class InstallationSetup
    {
        public class PackageFeatures
        {
            public string FULL;
            public string THUMB;
        }
    }
}
