/*
 * Deletes every notice-to-park link row under a private lock; the notices themselves are left in
 * their own table.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class RelNoticesRepo
    {
        public static string TAG = "calsato.Data.Repository.RelNoticesRepo.";
        private static object locker = new object();
        public static void DeleteRelNoticesAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<RelNotices>();
            }
        }
    }
}
