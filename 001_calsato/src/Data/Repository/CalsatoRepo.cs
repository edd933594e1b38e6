using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every Calsato row. The lock guards only this repository's callers.
    /// </summary>
    public static class CalsatoRepo
    {
        public static string TAG = "calsato.Data.Repository.CalsatoRepo.";
        private static object locker = new object();
        public static void DeleteCalsatoAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Calsato>();
            }
        }
    }
}
