/*
 * Clears every Models.Resources row under this class's private lock; the class itself is not
 * static, though its members are.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public class ResourcesRepo
    {
        public static string TAG = "calsato.Data.Repository.ResourcesRepo.";
        private static object locker = new object();
        public static void DeleteResourcesAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Models.Resources>();
            }
        }
    }
}
