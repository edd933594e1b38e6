/*
 * Clears the whole Favorites table under a lock private to this class, so concurrent clears run
 * one after the other.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class FavoritesRepo
    {
        public static string TAG = "calsato.Data.Repository.FavoritesRepo.";
        private static object locker = new object();
        public static void DeleteFavoritesAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Favorites>();
            }
        }
    }
}
