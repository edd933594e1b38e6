using System;
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    public static class SyncDateRepo
    {
        public static string TAG = "calsato.Data.Repository.SyncDateRepo.";
        private static object locker = new object();
        /// <summary>
        /// Keeps at most one row per table name by deleting the old row before inserting the new
        /// one.
        /// </summary>
        public static void UpdateSyncDate(SQLiteConnection db, string tableName, DateTime syncDate, string status)
        {
            // The lock keeps the delete and insert paired for callers of this class. It is not a
            // database transaction, so a failed insert leaves no row.
            lock (locker)
            {
                db.Table<SyncDate>().Delete(s => s.TableName == tableName);
                db.Insert(new SyncDate { TableName = tableName, LastSyncDate = syncDate, Status = status });
            }
        }
    }
}
