/*
 * Row type for the "counter" SQLite table that also round-trips through JSON with camelCase names.
 * Each property reads and writes its own backing field, so the SQLite mapping and the JSON mapping
 * always see the same values. The audit dates and version are nullable, so rows or JSON without
 * them keep null instead of a default.
 */
using SQLite;
using System;
using Newtonsoft.Json;
using calsato.Converters;

namespace calsato.Data.Models
{
    [Table("counter")]
    public class Counter 
    {
        private long id;
        private long counter;
        private String db_table;
        private string create_by;
        private string update_by;
        private DateTime? create_date;
        private DateTime? update_date;
        private int? version;

        /// <summary>
        /// No AutoIncrement, so the caller must set the key before inserting.
        /// </summary>
        [PrimaryKey]
        [Column("id")]
        [JsonProperty(PropertyName = "id")]
        public long Id { get { return id; } set { id = value; } }

        /// <summary>
        /// The C# name differs from both the column and the JSON key, which are both "counter";
        /// queries written in SQL must use "counter", not "Index".
        /// </summary>
        [Column("counter")]
        [JsonProperty(PropertyName = "counter")]
        public long Index { get { return counter; } set { counter = value; } }

        [Column("db_table")]
        [JsonProperty(PropertyName = "dbTable")]
        public string DbTable { get { return db_table; } set { db_table = value; } }

        /// <summary>
        /// MaxLength(100) only sets the declared column size when sqlite-net creates the table.
        /// </summary>
        [Column("create_by")]
        [JsonProperty(PropertyName = "createBy")]
        [MaxLength(100)]
        public string CreateBy { get { return create_by; } set { create_by = value; } }

        [Column("update_by")]
        [JsonProperty(PropertyName = "updateBy")]
        [MaxLength(100)]
        public string UpdateBy { get { return update_by; } set { update_by = value; } }

        /// <summary>
        /// The format string is passed to the DateFormatConverter constructor by Newtonsoft; a null
        /// value stays null because the property is nullable.
        /// </summary>
        [Column("create_date")]
        [JsonProperty(PropertyName = "createDate")]
        [JsonConverter(typeof(DateFormatConverter), "MM/dd/yyyy hh:mm tt")]
        public DateTime? CreateDate { get { return create_date; } set { create_date = value; } }

        [Column("update_date")]
        [JsonProperty(PropertyName = "updateDate")]
        [JsonConverter(typeof(DateFormatConverter), "MM/dd/yyyy hh:mm tt")]
        public DateTime? UpdateDate { get { return update_date; } set { update_date = value; } }

        [Column("version")]
        [JsonProperty(PropertyName = "version")]
        public int? Version { get { return version; } set { version = value; } }
    }
}
