/*
 * Wipes every Gallery row while holding a lock that belongs to this class alone, serialising
 * repeated clears.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class GalleryRepo
    {
        public static string TAG = "calsato.Data.Repository.GalleryRepo.";
        private static object locker = new object();
        public static void DeleteGalleryAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Gallery>();
            }
        }
    }
}
