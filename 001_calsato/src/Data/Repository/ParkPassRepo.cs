using NLog;
using SQLite;
using System.Collections.Generic;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every ParkPass row. The lock guards only this repository's callers.
    /// </summary>
    public static class ParkPassRepo
    {
        public static string TAG = "calsato.Data.Repository.ParkPassRepo.";
        private static object locker = new object();
        public static void DeleteParkPassAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<ParkPass>();
            }
        }
    
        /// <summary>
        /// Stores the park passes from the web API, one row per pass id.
        /// </summary>
        public static void SaveParkPasses(SQLiteConnection db, IEnumerable<ParkPass> passes)
        {
            lock (db) // one save at a time on the shared connection: savepoints must not interleave
            {
                db.RunInTransaction(() =>
                {
                    foreach (var pass in passes)
                    {
                        db.InsertOrReplace(pass);
                    }
                });
            }
        }
    }
}
