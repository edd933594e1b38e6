/*
 * Records, per table name, when that table last synced and a status string; TableName is the
 * primary key, so each table has at most one row.
 */
using System;
using SQLite;
using Newtonsoft.Json;
using calsato.Converters;

namespace calsato.Data.Models
{
    [Table("sync_dates")]
    public class SyncDate
    {
        private string _tableName, _status;
        private DateTime? _lastSyncDate;

        [PrimaryKey]
        [Column("table_name"), JsonProperty("tableName"), MaxLength(50)]
        public string TableName { get => _tableName; set => _tableName = value; }

        /// <summary>
        /// Uses the same converter pattern as the dates in Saved, so this date is written and read
        /// in that format.
        /// </summary>
        [Column("last_sync_date"), JsonProperty("lastSyncDate"), JsonConverter(typeof(DateFormatConverter), @"MM/dd/yyyy hh:mm tt")]
        public DateTime? LastSyncDate { get => _lastSyncDate; set => _lastSyncDate = value; }

        [Column("status"), JsonProperty("status"), MaxLength(50)]
        public string Status { get => _status; set => _status = value; }
    }
}
