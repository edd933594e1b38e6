using System.IO;
using calsato.DS;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    /// <summary>
    /// The host's platform services keep the iOS head's folders and file names.
    /// </summary>
    public class PlatformServiceTests
    {
        [Fact]
        public void FilesGoToCachesForTempAndToAppDataForOtherLocations()
        {
            AppStart.FreshInstall();
            var files = DependencyService.Get<IFileService>();

            Assert.Equal(Path.Combine(FileSystem.CacheDirectory, "wwwroot", "temp"), files.GetLocaleDirectory());
            Assert.Equal(Path.Combine(FileSystem.AppDataDirectory, "wwwroot", "data"), files.GetLocaleDirectory("data"));

            files.SaveFile("note.txt", new byte[] { 1, 2, 3 }, "data");
            Assert.True(files.FileExists("note.txt", "data"));
            Assert.False(files.FileExists("note.txt"));
            using (var stream = files.LoadFile("note.txt", "data"))
            {
                Assert.Equal(3, stream.Length);
            }
            Assert.Equal("5289df737df57326fcdd22597afb1fac", files.CalculateMD5(files.GetLocaleFilePath("note.txt", "data")));
            files.DeleteFile("note.txt", "data");
            Assert.False(files.FileExists("note.txt", "data"));
        }

        [Fact]
        public void TheSQLiteServiceOpensTheDatabaseTheAppOpens()
        {
            AppStart.FreshInstall();
            AppStart.Start();

            using (var connection = DependencyService.Get<ISQLite>().GetConnection())
            {
                Assert.Equal(App.Connection.DatabasePath, connection.DatabasePath);
                Assert.NotEmpty(connection.GetTableInfo("parks"));
            }
        }
    }
}
