using SQLite;
using calsato.DS;
using calsato.iOS;
using calsato.Utility;
using Xamarin.Forms;

[assembly: Dependency(typeof(SQLiteiOS))]
namespace calsato.iOS
{
    /// <summary>
    /// Registered with the DependencyService so shared code can resolve ISQLite.
    /// </summary>
    public class SQLiteiOS : ISQLite
    {
        /// <summary>
        /// The app's one database file, the one App opens: Constants.DbNameV3 in the "data" folder
        /// of IFileService (app data/wwwroot/data).
        /// </summary>
        public SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(DependencyService.Get<IFileService>().GetLocalFilePath(Constants.DbNameV3, "data"));
        }
    }
}
