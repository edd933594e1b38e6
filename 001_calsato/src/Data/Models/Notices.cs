/*
 * Notice record (alert, promotion, burn ban or closure) read from JSON and kept in the "notices"
 * table keyed by Uuid. Most fields are nullable, so absent JSON values stay null both in memory
 * and in the stored row. Tags is JSON-only and is not stored. Closures are a one-to-many child
 * list handled by SQLiteNetExtensions, so they are saved and loaded with the notice only through
 * its cascading WithChildren calls.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite;
using calsato.Converters;
using SQLiteNetExtensions.Attributes;
using calsato.Data.Models.Generic;

namespace calsato.Data.Models
{
    [Table("notices")]
    public partial class Notices
    {
        /// <summary>
        /// Expected values of Type; the property itself accepts any string.
        /// </summary>
        public static readonly string ALERT = "alert";
        public static readonly string PROMOTION = "promotion";
        public static readonly string BURNBAN = "burnban";
        public static readonly string CLOSURE = "closure";
        private string uuid;
        private string id;
        private string title;
        private string message;
        private string blurb;
        private string type;
        private List<string> tags;
        private bool? global;
        private DateTime? start;
        private DateTime? end;
        private List<Closure> closureData;
        private bool? parkClosed;
        private DateTime? modified;

        /// <summary>
        /// Uuid is the table key; Id is a separate value and is not unique by itself in the table.
        /// </summary>
        [PrimaryKey]
        [Column("uuid")]
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid
        {
            get { return uuid; }
            set
            {
                uuid = value;
            }
        }

        [Column("id")]
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set
            {
                id = value;
            }
        }

        [Column("title")]
        [JsonProperty(PropertyName = "title")]
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
            }
        }

        [Column("message")]
        [JsonProperty(PropertyName = "message")]
        public string Message
        {
            get { return message; }
            set
            {
                message = value;
            }
        }

        [Column("blurb")]
        [JsonProperty(PropertyName = "blurb")]
        public string Blurb
        {
            get { return blurb; }
            set
            {
                blurb = value;
            }
        }

        [Column("type")]
        [JsonProperty(PropertyName = "type")]
        public string Type
        {
            get { return type; }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Ignore keeps the list out of the table, so tags read back from SQLite are always null
        /// even if the JSON had them.
        /// </summary>
        [JsonProperty(PropertyName = "tags")]
        [Ignore]
        public List<string> Tags
        {
            get { return tags; }
            set
            {
                tags = value;
            }
        }

        /// <summary>
        /// Nullable so a notice whose JSON omits "global" stays distinct from one explicitly set to
        /// false.
        /// </summary>
        [Column("global")]
        [JsonProperty(PropertyName = "global")]
        public bool? Global
        {
            get { return global; }
            set
            {
                global = value;
            }
        }

        /// <summary>
        /// Start and End are nullable; a null bound is stored as NULL.
        /// </summary>
        [Column("start")]
        [JsonProperty(PropertyName = "start")]
        public DateTime? Start
        {
            get { return start; }
            set
            {
                start = value;
            }
        }

        [Column("end")]
        [JsonProperty(PropertyName = "end")]
        public DateTime? End
        {
            get { return end; }
            set
            {
                end = value;
            }
        }

        /// <summary>
        /// SQLiteNetExtensions relationship attributes keep this list out of the notices columns;
        /// CascadeOperation.All makes insert, read and delete with the WithChildren methods carry
        /// the Closure rows along, while plain sqlite-net calls leave them untouched.
        /// </summary>
        [JsonProperty(PropertyName = "closures")]
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<Closure> Closures
        {
            get { return closureData; }
            set
            {
                closureData = value;
            }
        }

        /// <summary>
        /// Nullable so "parkClosed" missing from the JSON is kept apart from false.
        /// </summary>
        [Column("park_closed")]
        [JsonProperty(PropertyName = "parkClosed")]
        public bool? ParkClosed
        {
            get { return parkClosed; }
            set
            {
                parkClosed = value;
            }
        }

        /// <summary>
        /// Holds the "modified" value from the JSON; it is not set automatically on save.
        /// </summary>
        [Column("modified")]
        [JsonProperty(PropertyName = "modified")]
        public DateTime? Modified
        {
            get { return modified; }
            set
            {
                modified = value;
            }
        }
    }
}
