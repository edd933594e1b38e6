/*
 * Removes all Units rows at once, guarded by a lock that only this class's clear method takes.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class UnitsRepo
    {
        public static string TAG = "calsato.Data.Repository.UnitsRepo.";
        private static object locker = new object();
        public static void DeleteUnitsAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Units>();
            }
        }
    }
}
