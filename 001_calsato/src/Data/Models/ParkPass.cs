/*
 * Maps a park pass entry between the park_passes SQLite table and JSON, with each property
 * carrying both its column name and its JSON key.
 */
using Newtonsoft.Json;
using System;
using calsato.Converters;

using SQLite;
using Xamarin.Essentials;

namespace calsato.Data.Models
{
    using SQLiteNetExtensions.Attributes;

    [SQLite.Table("park_passes")]
    public partial class ParkPass : IEquatable<ParkPass>
    {
        /// <summary>
        /// The string id is the primary key, so a second row with the same id conflicts on insert.
        /// </summary>
        [SQLite.PrimaryKey()]
        [SQLite.Column("id")]
        [JsonProperty("id")]
        public string Id { get; set; }

        [SQLite.Column("url")]
        [JsonProperty("url")]
        public string Url { get; set; }

        [SQLite.Column("text")]
        [JsonProperty("text")]
        public string Text { get; set; }

        [SQLite.Column("title")]
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// Only the JSON side goes through IntDateTimeConverter, and the nullable type lets a row
        /// hold no time.
        /// </summary>
        [SQLite.Column("modified")]
        [JsonProperty("modified")]
        [JsonConverter(typeof(IntDateTimeConverter))]
        public DateTime? Modified { get; set; }
    }
}
