namespace calsato.Data.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    using calsato.Data.Models.Generic;
    using calsato.Utility;
    using Xamarin.Forms.Maps;

    /// <summary>
    /// What the park list and map show of a park beyond its columns.
    /// </summary>
    public partial class Parks
    {
        /// <summary>
        /// The filter lists of the stored filters (FiltersUtil.LoadFilters).
        /// </summary>
        public static FilterLists ParkFilters { get; } = new FilterLists();

        /// <summary>
        /// Miles from the device's location of the last near-me search; null before there is one
        /// and for a park without coordinates.
        /// </summary>
        [SQLite.Ignore]
        [JsonIgnore]
        public double? DistanceInMiles => Latitude == null || Longitude == null || Settings.MyPosition.Equals(default(Position))
            ? (double?)null : NearMeUtil.DistanceTo(this);

        public class FilterLists
        {
            public List<FilterItem> AnnualPass { get; set; } = new List<FilterItem>();
            public List<FilterItem> AnnualPassWithUIP { get; set; } = new List<FilterItem>();
            public List<FilterItem> PassRecreationalOptions { get; set; } = new List<FilterItem>();
            public List<FilterItem> AssetTypes { get; set; } = new List<FilterItem>();

            /// <summary>
            /// True once the filters were loaded with none stored.
            /// </summary>
            public bool IsEmptyPreference { get; set; }
        }
    }
}
