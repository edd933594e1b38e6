/*
 * Clears the park-to-amenity link table under this class's own lock; the amenities themselves stay
 * in their table.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class RelAmenitiesRepo
    {
        public static string TAG = "calsato.Data.Repository.RelAmenitiesRepo.";
        private static object locker = new object();
        public static void DeleteRelAmenitiesAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<RelAmenities>();
            }
        }
    }
}
