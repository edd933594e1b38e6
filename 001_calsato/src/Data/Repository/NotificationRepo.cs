/*
 * Stores, lists, finds and deletes Notification rows by their primary key, with every read and
 * write taking the class's one lock so that these methods run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class NotificationRepo
    {
        public static string TAG = "calsato.Data.Repository.NotificationRepo.";
        private static object locker = new object();
        /// <summary>
        /// Empties the table under the same lock as the other writes.
        /// </summary>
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
                // A note whose key already has a row replaces that row instead of adding a second
                // one.
                db.InsertOrReplace(note);
            }
        }

        /// <summary>
        /// The stored notifications, newest first.
        /// </summary>
        public static List<Notification> GetNotifications(SQLiteConnection db)
        {
            lock (locker)
            {
                return db.Table<Notification>().OrderByDescending(n => n.DateReceived).ToList();
            }
        }

        /// <summary>
        /// The notification with this id; null when there is none.
        /// </summary>
        public static Notification GetNotification(SQLiteConnection db, int? id)
        {
            lock (locker)
            {
                // Looks the id up as the primary key; nothing is written.
                return db.Find<Notification>(id);
            }
        }

        public static void DeleteNotification(SQLiteConnection db, Notification note)
        {
            lock (locker)
            {
                // Deletes by the note's primary key; a note without a stored row removes nothing.
                db.Delete(note);
            }
        }
    }
}
