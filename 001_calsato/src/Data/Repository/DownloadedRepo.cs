/*
 * Removes every Downloaded row in one call, holding this class's private lock so that two such
 * clears never overlap.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class DownloadedRepo
    {
        public static string TAG = "calsato.Data.Repository.DownloadedRepo.";
        private static object locker = new object();
        public static void DeleteDownloadedAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Downloaded>();
            }
        }
    }
}
