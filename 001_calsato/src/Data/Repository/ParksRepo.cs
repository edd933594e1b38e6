using NLog;
using SQLite;
using calsato.Data.ViewModel;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every Parks row. The lock serialises only callers of this class.
    /// </summary>
    public static class ParksRepo
    {
        public static string TAG = "calsato.Data.Repository.ParksRepo.";
        private static object locker = new object();
        public static void DeleteParksAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Parks>();
            }
        }
    }
}
