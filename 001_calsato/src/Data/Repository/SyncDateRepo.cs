/*
 * Records one last-sync time and status per table name and reads those times back, either one at a
 * time with a DateTime.MinValue default or all together as a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class SyncDateRepo
    {
        public static string TAG = "calsato.Data.Repository.SyncDateRepo.";
        private static object locker = new object();
        public static void UpdateSyncDate(SQLiteConnection db, string tableName, DateTime syncDate, string status)
        {
            lock (locker)
            {
                // Deleting and then inserting under the lock keeps one row per table name.
                db.Table<SyncDate>().Delete(s => s.TableName == tableName);
                db.Insert(new SyncDate { TableName = tableName, LastSyncDate = syncDate, Status = status });
            }
        }

        /// <summary>
        /// When the table last synced; DateTime.MinValue when it never did.
        /// </summary>
        public static DateTime GetSyncDate(SQLiteConnection db, string tableName)
        {
            return db.Find<SyncDate>(tableName)?.LastSyncDate ?? DateTime.MinValue;
        }

        public static Dictionary<string, DateTime?> GetSyncDates(SQLiteConnection db)
        {
            // Keyed by table name; a row whose LastSyncDate is null stays in the dictionary with a
            // null value.
            return db.Table<SyncDate>().ToList().ToDictionary(s => s.TableName, s => s.LastSyncDate);
        }
    }
}
