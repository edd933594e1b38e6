using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every Notices row. The lock guards only this repository's callers.
    /// </summary>
    public static class NoticesRepo
    {
        public static string TAG = "calsato.Data.Repository.NoticesRepo.";
        private static object locker = new object();
        public static void DeleteNoticesAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Notices>();
            }
        }
    
        /// <summary>
        /// Whether any notice is linked to the park (by the park's name or id, ignoring case).
        /// </summary>
        public static bool HasParkNotices(SQLiteConnection db, string park)
        {
            return db.ExecuteScalar<int>("SELECT COUNT(*) FROM rel_notices WHERE park = ? COLLATE NOCASE", park) > 0;
        }
    }
}
