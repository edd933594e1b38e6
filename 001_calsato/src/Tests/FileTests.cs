/*
 * Drives the platform file service obtained through DependencyService. It runs a fixed series of
 * existence checks, then a create, check, delete, check and read cycle on one scratch file. Each
 * helper resolves the service again and passes the park folder and file name. No result comes back
 * to the caller, so any output comes from the service implementation itself.
 */
using calsato.DS;
using Xamarin.Forms;

namespace calsato.Tests
{
    /// <summary>
    /// File access tests.
    /// </summary>
    public static class FileTests
    {

        // Constant values
        public static string TAG = "FILETEST";

        #region TEST

        /// <summary>
        /// Test function.
        /// </summary>
        public static void TestFileExists()
        {
            // Existence checks across several park folders, covering HTML, JSON and image paths,
            // some at the folder root and some in subfolders.
            FileExists("MalakoffPark", "info/info.html");
            FileExists("LivingstonPark", "images/164929925247.jpg");
            FileExists("LivingstonPark", "images/172329925320.jpg");
            FileExists("LumbertonPark", "images/163929925228.jpg");
            FileExists("CaddoLakePark", "coords.json");
            FileExists("CaddoLakePark", "data.json");
            FileExists("CaddoLakePark", "amenities.json");
            FileExists("CaddoLakePark", "info/amenities.json");
            FileExists("CaddoLakePark", "info/boating.html");
            FileExists("CaddoLakePark", "info/camping.html");
            FileExists("CaddoLakePark", "info/campinspecial.html");
            FileExists("CaddoLakePark", "info/fishing.html");
            FileExists("CaddoLakePark", "info/pets.html");
            FileExists("CaddoLakePark", "info/tips.html");
            FileExists("CaddoLakePark", "info/trails.html");
            FileExists("CaddoLakePark", "info/wildlife.html");
            FileExists("CaddoLakePark", "info/birds.html");
            FileExists("CaddoLakePark", "images/164929925247.jpg");
            FileExists("MalakoffPark", "info/info.html");
            FileExists("MalakoffPark", "info/pets.html");
            FileExists("MalakoffPark", "info/places.html");
            FileExists("MalakoffPark", "info/trails.html");
            // The order matters: the same name in SevenPointsPark is probed once after it is
            // created, then probed and read again after it is deleted.
            CreateEmptyFile();
            FileExists("SevenPointsPark", "test.file");
            DeleteTestFile();
            FileExists("SevenPointsPark", "test.file");
            ReadTestFile();
        }

        /// <summary>
        /// Handles calling the platform specific code.
        /// </summary>
        /// <param name="park">Park.</param>
        /// <param name="fileName">File name.</param>
        public static void FileExists(string park, string fileName)
        {
            // The wrapper takes the park first but the service takes the file name first, so the
            // arguments are swapped here.
            DependencyService.Get<IFileService>().FileExists(fileName, park);
        }

        /// <summary>
        /// Handles calling the platform specific code.
        /// </summary>
        public static void CreateEmptyFile()
        {
            // An empty byte array produces a zero-length file; only its existence and readability
            // are checked afterwards.
            DependencyService.Get<IFileService>().SaveFile("test.file", new byte[0], "SevenPointsPark");
        }

        /// <summary>
        /// Handles calling the platform specific code.
        /// </summary>
        public static void DeleteTestFile()
        {
            DependencyService.Get<IFileService>().DeleteFile("test.file", "SevenPointsPark");
        }

        /// <summary>
        /// Handles calling the platform specific code.
        /// </summary>
        public static void ReadTestFile()
        {
            // The null-conditional Dispose releases whatever LoadFile returns and skips disposal
            // when it returns null.
            DependencyService.Get<IFileService>().LoadFile("test.file", "SevenPointsPark")?.Dispose();
        }

        #endregion

    }
}
