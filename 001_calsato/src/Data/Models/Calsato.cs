/*
 * Maps a key/value string pair to a row of the SQLite "calsato" table and to JSON under the same
 * lowercase names.
 */
using System;
using SQLite;
using Newtonsoft.Json;

namespace calsato.Data.Models
{
    [Table("calsato")]
    public partial class Calsato : IEquatable<Calsato>
    {
        private string _key, _value;

        /// <summary>
        /// Key is the primary key, so each key has at most one row.
        /// </summary>
        [PrimaryKey]
        [Column("key"), JsonProperty("key")]
        public string Key { get => _key; set => _key = value; }

        [Column("value"), JsonProperty("value")]
        public string Value { get => _value; set => _value = value; }
    }
}
