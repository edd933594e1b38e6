using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every local Saved row, including rows not yet synced.
    /// </summary>
    public static class SavedRepo
    {
        public static string TAG = "calsato.Data.Repository.SavedRepo.";
        private static object locker = new object();
        public static void DeleteSavedAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Saved>();
            }
        }
    }
}
