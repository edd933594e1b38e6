using NLog;
using SQLite;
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
    }
}
