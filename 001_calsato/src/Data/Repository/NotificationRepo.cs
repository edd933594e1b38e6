using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every Notification row. The lock guards only this repository's callers.
    /// </summary>
    public static class NotificationRepo
    {
        public static string TAG = "calsato.Data.Repository.NotificationRepo.";
        private static object locker = new object();
        public static void DeleteNotificationsAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Notification>();
            }
        }
    
        public static void SaveNotification(SQLiteConnection db, Notification note)
        {
            lock (locker)
            {
                db.InsertOrReplace(note);
            }
        }
    }
}
