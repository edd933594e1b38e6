/*
 * Maps one park between the parks SQLite table and the park JSON feed. Most properties use the
 * same name for the column and the JSON key, but a few are renamed on one side. Fees, units,
 * downloads and the gallery are child records tied by SQLiteNetExtensions relationship attributes
 * with all cascade operations. Those children are read and written together with the park only
 * through that library's recursive calls. Amenities come only from JSON, and several flags are
 * kept out of JSON.
 */
namespace calsato.Data.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    using calsato.Converters;
    using SQLiteNetExtensions.Attributes;

    [SQLite.Table("parks")]
    public partial class Parks : IEquatable<Parks>
    {
        /// <summary>
        /// Static, so it is shared by every instance and is neither a column nor a JSON value, and
        /// it stays null until some code assigns it.
        /// </summary>
        public static string ALL_PARKS;

        [SQLite.PrimaryKey()]
        [SQLite.Column("id")]
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The JSON key is title but the column is name, and FullName builds on this value.
        /// </summary>
        [SQLite.Column("name")]
        [JsonProperty("title")]
        public string Name { get; set; }

        /// <summary>
        /// The JSON key sub is stored in the subhead column.
        /// </summary>
        [SQLite.Column("subhead")]
        [JsonProperty("sub")]
        public string Subhead { get; set; }

        /// <summary>
        /// There is no converter here, unlike ParkPass.Modified, so JSON dates are parsed by
        /// Json.NET's default handling.
        /// </summary>
        [SQLite.Column("modified")]
        [JsonProperty("modified")]
        public DateTime? Modified { get; set; }

        [SQLite.Column("imageUrl")]
        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }

        [SQLite.Column("imageTitle")]
        [JsonProperty("imageTitle")]
        public string ImageTitle { get; set; }

        [SQLite.Column("imageDescription")]
        [JsonProperty("imageDescription")]
        public string ImageDescription { get; set; }

        [SQLite.Column("imageShare")]
        [JsonProperty("imageShare")]
        public string ImageShare { get; set; }

        /// <summary>
        /// The JSON key text is stored in the body column.
        /// </summary>
        [SQLite.Column("body")]
        [JsonProperty("text")]
        public string Body { get; set; }

        [SQLite.Column("schedule")]
        [JsonProperty("schedule")]
        public string Schedule { get; set; }

        [SQLite.Column("url")]
        [JsonProperty("url")]
        public string Url { get; set; }

        [SQLite.Column("twitter")]
        [JsonProperty("twitter")]
        public string Twitter { get; set; }

        [SQLite.Column("facebookid")]
        [JsonProperty("facebookid")]
        public string FacebookId { get; set; }

        [SQLite.Column("facebook")]
        [JsonProperty("facebook")]
        public string Facebook { get; set; }

        [SQLite.Column("street")]
        [JsonProperty("street")]
        public string Street { get; set; }

        [SQLite.Column("city")]
        [JsonProperty("city")]
        public string City { get; set; }

        [SQLite.Column("zip")]
        [JsonProperty("zip")]
        public string Zip { get; set; }

        [SQLite.Column("phone")]
        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Nullable, so a park whose JSON has no reservable value stays null instead of being read
        /// as false.
        /// </summary>
        [SQLite.Column("reservable")]
        [JsonProperty("reservable")]
        public bool? Reservable { get; set; }

        [SQLite.Column("online_reservable")]
        [JsonProperty("online_reservable")]
        public bool? OnlineReservable { get; set; }

        [SQLite.Column("reserve_url")]
        [JsonProperty("reserve_url")]
        public string ReserveUrl { get; set; }

        [SQLite.Column("reserve_phone")]
        [JsonProperty("reserve_phone")]
        public string ReservePhone { get; set; }

        [SQLite.Column("nearby")]
        [JsonProperty("nearby")]
        public string Nearby { get; set; }

        /// <summary>
        /// Latitude and longitude are nullable, so a park without coordinates keeps null in both
        /// rather than 0.
        /// </summary>
        [SQLite.Column("latitude")]
        [JsonProperty("latitude")]
        public double? Latitude { get; set; }

        [SQLite.Column("longitude")]
        [JsonProperty("longitude")]
        public double? Longitude { get; set; }

        [SQLite.Column("short")]
        [JsonProperty("short")]
        public string Short { get; set; }

        [SQLite.Column("tag")]
        [JsonProperty("tag")]
        public string Tag { get; set; }

        /// <summary>
        /// Cascade all means fees are inserted, updated, read and deleted along with the park when
        /// the SQLiteNetExtensions WithChildren calls are used.
        /// </summary>
        [OneToMany(CascadeOperations = SQLiteNetExtensions.Attributes.CascadeOperation.All)]
        [JsonProperty("fees")]
        public List<Fees> Fees { get; set; }

        /// <summary>
        /// Ignored by SQLite, so amenities exist only on an object filled from JSON and come back
        /// null from a plain table read.
        /// </summary>
        [SQLite.Ignore]
        [JsonProperty("amenities")]
        public List<string> Amenities { get; set; }

        [OneToMany(CascadeOperations = SQLiteNetExtensions.Attributes.CascadeOperation.All)]
        [JsonProperty("units")]
        public List<Units> Units { get; set; }

        [OneToMany(CascadeOperations = SQLiteNetExtensions.Attributes.CascadeOperation.All)]
        [JsonProperty("downloads")]
        public List<Downloads> Downloads { get; set; }

        /// <summary>
        /// The gallery is a single child record that is cascaded the same way as the lists above.
        /// </summary>
        [OneToOne(CascadeOperations = SQLiteNetExtensions.Attributes.CascadeOperation.All)]
        [JsonProperty("gallery")]
        public Data.Models.Generic.GalleryJson Gallery { get; set; }

        /// <summary>
        /// Not nullable, so a missing JSON key leaves false.
        /// </summary>
        [SQLite.Column("accessible")]
        [JsonProperty("accessible")]
        public bool Accessible { get; set; }

        /// <summary>
        /// Only the JSON side passes through AccessPageTextConverter, and the column keeps whatever
        /// string the property ends with.
        /// </summary>
        [SQLite.Column("accessibility_page")]
        [JsonProperty("accessibility_page")]
        [JsonConverter(typeof(AccessPageTextConverter))]
        public string AccessibilityPage { get; set; }

        /// <summary>
        /// This and the flags below are local state: JSON never sets or writes them, so only app
        /// code and the table change them.
        /// </summary>
        [SQLite.Column("download_init")]
        [JsonIgnore]
        public bool DownloadInit { get; set; }

        [SQLite.Column("inactive")]
        [JsonIgnore]
        public bool Inactive { get; set; }

        /// <summary>
        /// For example, the name "Big Bend" gives "Texas Big Bend", and a null name gives "Texas
        /// State Park".
        /// </summary>
        [JsonIgnore]
        public string FullName => $"Texas {this.Name ?? "State Park"}";

        [SQLite.Column("closed")]
        [JsonIgnore]
        public bool IsClosed { get; set; }

        [SQLite.Column("saved")]
        [JsonIgnore]
        public bool IsSaved { get; set; }

        [SQLite.Column("stored")]
        [JsonIgnore]
        public bool IsStored { get; set; }
    }
}
