using NLog;
using SQLite;
using System.Collections.Generic;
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
    
        /// <summary>
        /// Stores notices from the web API and links each to the parks it is tagged with.
        /// </summary>
        public static void SaveNotices(SQLiteConnection db, IEnumerable<Notices> notices)
        {
            lock (db) // one save at a time on the shared connection: savepoints must not interleave
            {
                db.RunInTransaction(() =>
                {
                    foreach (var notice in notices)
                    {
                        db.InsertOrReplace(notice);
                        db.Execute("DELETE FROM rel_notices WHERE notice = ?", notice.Uuid);
                        foreach (var park in notice.Tags ?? new List<string>())
                        {
                            db.Insert(new RelNotices { Notice = notice.Uuid, Park = park });
                        }
                    }
                });
            }
        }
    }
}
