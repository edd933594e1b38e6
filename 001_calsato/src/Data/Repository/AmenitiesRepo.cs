/*
 * Empties the amenities table; the lock is this class's own, so it orders callers of this method
 * only, not writers elsewhere on the connection.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class AmenitiesRepo
    {
        public static string TAG = "calsato.Data.Repository.AmenitiesRepo.";
        private static object locker = new object();
        public static void DeleteAmenitiesAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Amenities>();
            }
        }
    }
}
