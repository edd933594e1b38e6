using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every Downloads row. The lock guards only this repository's callers.
    /// </summary>
    public static class DownloadsRepo
    {
        public static string TAG = "calsato.Data.Repository.DownloadsRepo.";
        private static object locker = new object();
        public static void DeleteDownloadsAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Downloads>();
            }
        }
    }
}
