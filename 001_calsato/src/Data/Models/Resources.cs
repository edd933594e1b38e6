/*
 * Stores a named piece of data as text in the SQLite resources table with a nullable modified
 * time; Name is the primary key, so each name has one row.
 */
using System;
using SQLite;
using Newtonsoft.Json;

namespace calsato.Data.Models
{
    [Table("resources")]
    public class Resources
    {
        private string _name, _data;
        private DateTime? _modified;

        [PrimaryKey]
        [Column("name"), JsonProperty("name")]
        public string Name { get => _name; set => _name = value; }

        [Column("data"), JsonProperty("data")]
        public string Data { get => _data; set => _data = value; }

        [Column("modified"), JsonProperty("modified")]
        public DateTime? Modified { get => _modified; set => _modified = value; }
    }
}
