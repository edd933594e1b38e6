// This machine's stand-in for the iOS head's SQLiteiOS (ISQLite).
using System.IO;
using calsato.DS;
using SQLite;
using Xamarin.Essentials;

namespace calsato.Host
{
    /// <summary>
    /// Opens a connection on a database file in the app data folder.
    /// </summary>
    public class SQLiteHost : ISQLite
    {
        public const string FileName = "calsato.db3";

        public static string DatabasePath
        {
            get { return Path.Combine(FileSystem.AppDataDirectory, FileName); }
        }

        public SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(DatabasePath);
        }
    }
}
