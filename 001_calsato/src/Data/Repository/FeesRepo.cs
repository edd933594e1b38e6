/*
 * Deletes all Fees rows; its private lock serialises calls to this method but does not cover other
 * writes.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class FeesRepo
    {
        public static string TAG = "calsato.Data.Repository.FeesRepo.";
        private static object locker = new object();
        public static void DeleteFeesAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Fees>();
            }
        }
    }
}
