/*
 * Maps a row of the amenities table, keyed by id, to an object that JSON reads and writes under
 * the same id and title names.
 */
using SQLite;
using Newtonsoft.Json;
using NLog;
using System;

namespace calsato.Data.Models
{
    [Table("amenities")]
    public partial class Amenities : IEquatable<Amenities>
    {
        [PrimaryKey, Column("id"),JsonProperty("id")]
        public string Id { get; set; }
        [Column("title"), JsonProperty("title")]
        public string Title { get; set; }

        public Amenities()
        {
        }

        public Amenities(string id, string title)
        {
            this.Id = id;
            this.Title = title;
        }
    }
}
