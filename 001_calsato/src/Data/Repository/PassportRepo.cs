using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every local Passport row, including rows not yet synced.
    /// </summary>
    public static class PassportRepo
    {
        public static string TAG = "calsato.Data.Repository.PassportRepo.";
        private static object locker = new object();
        public static void DeletePassportAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Passport>();
            }
        }
    }
}
