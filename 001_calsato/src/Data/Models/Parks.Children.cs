namespace calsato.Data.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using calsato.Data.Models.Generic;

    /// <summary>
    /// What the background refresh keeps with a park in memory (DBHelper.LoadFiltered fills it
    /// from the local tables): its maps (the map downloads), activities, notices and the events
    /// the web API sends with it; none of these is a column of the parks table.
    /// </summary>
    public partial class Parks
    {
        [SQLite.Ignore]
        [JsonIgnore]
        public List<Downloads> Maps { get; set; }

        [SQLite.Ignore]
        [JsonIgnore]
        public List<SubFeature> SubFeatures { get; set; }

        [SQLite.Ignore]
        [JsonIgnore]
        public List<Notices> Parks_Notices { get; set; }

        /// <summary>
        /// Events are not kept on the device; only a park read from the web API can have them.
        /// </summary>
        [SQLite.Ignore]
        [JsonProperty("events")]
        public List<Event> Events { get; set; }

        /// <summary>
        /// The park's activities as text, e.g. "Hiking, Fishing".
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public string ActivitiesList { get; set; }

        /// <summary>
        /// Set once the child rows were loaded.
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public bool WasFiltered { get; set; }
    }
}
