namespace calsato.Data.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// What the park's detail page shows of a park beyond the columns of Parks.cs.
    /// </summary>
    public partial class Parks
    {
        /// <summary>
        /// The park's Instagram page.
        /// </summary>
        [SQLite.Column("instagram")]
        [JsonProperty("instagram")]
        public string InstagramURL { get; set; }

        /// <summary>
        /// The park's Twitter page; Twitter holds its handle, e.g. "RedwoodCoveSP".
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public string TwitterURL => string.IsNullOrEmpty(Twitter) ? null : "https://twitter.com/" + Twitter;

        /// <summary>
        /// Flood information (HTML) shown after the park's text.
        /// </summary>
        [SQLite.Column("flood_info")]
        [JsonProperty("flood_info")]
        public string FloodInfo { get; set; }

        /// <summary>
        /// Set once the passport was looked up: a visit to the park is recorded.
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public bool IsVisited { get; set; }

        /// <summary>
        /// The compass direction from the device to the park, as the list shows it with the
        /// distance; null when not worked out.
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public string DirectionString { get; set; }

        /// <summary>
        /// The park's alert (HTML): the title and message of each notice that names the park and
        /// has not ended, or null when there is none. Reads Parks_Notices (DBHelper.LoadFiltered).
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public string Alert
        {
            get
            {
                var notices = (Parks_Notices ?? new List<Notices>()).Where(n => n.End == null || n.End >= DateTime.Now).ToList();
                return notices.Count == 0 ? null : string.Join("<br/><br/>", notices.Select(n => $"<b>{n.Title}</b><br/>{n.Message}"));
            }
        }

        /// <summary>
        /// State parks, natural areas and recreation areas (by the park's name) have their web page
        /// under "state-parks", the other units under "parks".
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public bool IsStateOrNaturalOrRecreationArea => Name != null && (Name.Contains("State Park") || Name.Contains("Natural Area") || Name.Contains("Recreation Area"));

        /// <summary>
        /// Whether the park has a place on the map (both coordinates).
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public bool HasLocationItem => Latitude != null && Longitude != null;

        /// <summary>
        /// The park's centre as the web map takes it, "x,y" (longitude, latitude), e.g.
        /// "-124.0046,41.2132".
        /// </summary>
        public string GetCentroidStr()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", Longitude, Latitude);
        }
    }
}
