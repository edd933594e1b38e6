/*
 * A saved park for a user, stored in the SQLite "saved" table and exchanged as JSON. Modified and
 * SyncStatus are columns that JSON skips, while FullLocation, ThumbLocation and Image carry Ignore
 * and JsonIgnore, so they live only in memory. The create and update dates go through
 * DateFormatConverter with one fixed pattern. The constructors write the backing fields directly
 * and leave every other value null.
 */
using System;
using SQLite;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using calsato.Converters;
using Xamarin.Essentials;

namespace calsato.Data.Models
{
    [Table("saved")]
    public class Saved
    {
        private long _id;
        private string _userEmail, _parkName, _createBy, _updateBy;
        private bool? _modified, _deleted;
        private int? _version;
        private DateTime? _createDate, _updateDate;

        /// <summary>
        /// Id is 0 when the parameterless or name-only constructors are used, until the row is
        /// first inserted and gets the next free id.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Column("id"), JsonProperty("id")]
        public long Id { get => _id; set => _id = value; }

        [Column("user_email"), JsonProperty("userEmail")]
        public string UserEmail { get => _userEmail; set => _userEmail = value; }

        /// <summary>
        /// Indexed gives park name lookups an SQLite index; it is not unique, so one name may
        /// appear in several rows.
        /// </summary>
        [Column("park_name"), JsonProperty("parkName"), Indexed]
        public string ParkName { get => _parkName; set => _parkName = value; }

        /// <summary>
        /// A column but JsonIgnore, so this flag is kept locally and never sent or read as JSON.
        /// </summary>
        [Column("modified"), JsonIgnore]
        public bool? Modified { get => _modified; set => _modified = value; }

        [Column("deleted"), JsonProperty("deleted")]
        public bool? Deleted { get => _deleted; set => _deleted = value; }

        /// <summary>
        /// MaxLength(20) sizes the column when sqlite-net creates the table; this class does not
        /// check the length of assigned values.
        /// </summary>
        [Column("create_by"), MaxLength(20), JsonProperty("createBy")]
        public string CreateBy { get => _createBy; set => _createBy = value; }

        [Column("update_by"), MaxLength(20), JsonProperty("updateBy")]
        public string UpdateBy { get => _updateBy; set => _updateBy = value; }

        /// <summary>
        /// The pattern is handed to DateFormatConverter; in .NET format terms it has a two-digit
        /// month and day, a four-digit year and a 12-hour clock with an AM/PM marker, and it drops
        /// seconds.
        /// </summary>
        [Column("create_date"), JsonProperty("createDate"), JsonConverter(typeof(DateFormatConverter), @"MM/dd/yyyy hh:mm tt")]
        public DateTime? CreateDate { get => _createDate; set => _createDate = value; }

        [Column("update_date"), JsonProperty("updateDate"), JsonConverter(typeof(DateFormatConverter), @"MM/dd/yyyy hh:mm tt")]
        public DateTime? UpdateDate { get => _updateDate; set => _updateDate = value; }

        [Column("version"), JsonProperty("version")]
        public int? Version { get => _version; set => _version = value; }

        /// <summary>
        /// Local only: "synced" once the web API has taken the row.
        /// </summary>
        [Column("sync_status"), JsonIgnore]
        public string SyncStatus { get; set; }

        /// <summary>
        /// Local only: where the saved park's image is (full size and thumbnail) and the image
        /// shown (PassportUtil.LoadAllSavedLocationDisplay).
        /// </summary>
        [Ignore, JsonIgnore]
        public string FullLocation { get; set; }

        [Ignore, JsonIgnore]
        public string ThumbLocation { get; set; }

        /// <summary>
        /// An ImageSource held only in memory, so it must be rebuilt after the row is read back.
        /// </summary>
        [Ignore, JsonIgnore]
        public Xamarin.Forms.ImageSource Image { get; set; }

        public Saved()
        {
        }

        /// <summary>
        /// Sets only the park name; UserEmail and the rest stay null and Id stays 0.
        /// </summary>
        public Saved(string parkName)
        {
            _parkName = parkName;
        }

        public Saved(string userEmail, string parkName)
        {
            _userEmail = userEmail;
            _parkName = parkName;
        }
    }
}
