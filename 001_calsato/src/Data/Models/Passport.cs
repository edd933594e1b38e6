namespace calsato.Data.Models
{
    using Newtonsoft.Json;
    using System;

    using calsato.Converters;

    [SQLite.Table("passport")]
    public class Passport
    {
        /// <summary>
        /// Numeric primary key, unlike the string keys of parks and park passes. A new local row
        /// (Id 0) gets the next free number when it is inserted.
        /// </summary>
        [SQLite.PrimaryKey()]
        [SQLite.AutoIncrement()]
        [SQLite.Column("id")]
        [JsonProperty("id")]
        public long Id { get; set; }

        [SQLite.Column("user_email")]
        [JsonProperty("userEmail")]
        public string UserEmail { get; set; }

        /// <summary>
        /// Indexed for lookups by park name; links to a park by name rather than by Id.
        /// </summary>
        [SQLite.Column("park_name")]
        [SQLite.Indexed()]
        [JsonProperty("parkName")]
        public string ParkName { get; set; }

        /// <summary>
        /// Serialized as text like "07/04/2023 02:30 PM"; 12-hour clock, so the "tt" AM/PM part is
        /// needed to round-trip.
        /// </summary>
        [SQLite.Column("visit_date")]
        [JsonProperty("visitDate")]
        [JsonConverter(typeof(DateFormatConverter), "MM/dd/yyyy hh:mm tt")]
        public DateTime VisitDate { get; set; }

        [SQLite.Column("notes")]
        [JsonProperty("notes")]
        public string Notes { get; set; }

        /// <summary>
        /// Local-only and never sent to the service.
        /// </summary>
        [SQLite.Column("modified")]
        [JsonIgnore()]
        public Boolean? Modified { get; set; }

        [SQLite.Column("deleted")]
        [JsonProperty("deleted")]
        public Boolean? Deleted { get; set; }

        /// <summary>
        /// SQLite column limited to 20 characters.
        /// </summary>
        [SQLite.Column("create_by")]
        [SQLite.MaxLength(20)]
        [JsonProperty("createBy")]
        public string CreateBy { get; set; }

        [SQLite.Column("update_by")]
        [SQLite.MaxLength(20)]
        [JsonProperty("updateBy")]
        public string UpdateBy { get; set; }

        [SQLite.Column("create_date")]
        [JsonProperty("createDate")]
        [JsonConverter(typeof(DateFormatConverter), "MM/dd/yyyy hh:mm tt")]
        public DateTime? CreateDate { get; set; }

        [SQLite.Column("update_date")]
        [JsonProperty("updateDate")]
        [JsonConverter(typeof(DateFormatConverter), "MM/dd/yyyy hh:mm tt")]
        public DateTime? UpdateDate { get; set; }

        [SQLite.Column("version")]
        [JsonProperty("version")]
        public int? Version { get; set; }

        /// <summary>
        /// Local only: "synced" once the web API has taken the row.
        /// </summary>
        [SQLite.Column("sync_status")]
        [JsonIgnore()]
        public string SyncStatus { get; set; }

        public Passport()
        {
        }

        /// <summary>
        /// A visit to the park on the day.
        /// </summary>
        public Passport(string parkName, DateTime visitDate)
        {
            ParkName = parkName;
            VisitDate = visitDate;
        }

        /// <summary>
        /// A visit of the user to the park on the day.
        /// </summary>
        public Passport(string userEmail, string parkName, DateTime visitDate) : this(parkName, visitDate)
        {
            UserEmail = userEmail;
        }

        /// <summary>
        /// The view models' names for the id, and the name of the park's visit file
        /// ({park name}.txt, see PassportRepo.VisitFile).
        /// </summary>
        [JsonIgnore()]
        public long ID => Id;

        [JsonIgnore()]
        public string FILEPATH => ParkName + ".txt";
    }
}
