// This machine's stand-in for the iOS head's SQLiteiOS (ISQLite).
using calsato.DS;
using calsato.Utility;
using SQLite;
using Xamarin.Forms;

namespace calsato.Host
{
    /// <summary>
    /// Opens a connection on the app's database file, the one App opens: Constants.DbNameV3 in
    /// the "data" folder of IFileService (app data/wwwroot/data), as the iOS head does.
    /// </summary>
    public class SQLiteHost : ISQLite
    {
        public static string DatabasePath
        {
            get { return DependencyService.Get<IFileService>().GetLocalFilePath(Constants.DbNameV3, "data"); }
        }

        public SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(DatabasePath);
        }
    }
}
