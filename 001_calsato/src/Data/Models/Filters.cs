using System.Collections.Generic;
using calsato.Data.Models.Generic;

namespace calsato.Data.Models
{
    /// <summary>
    /// A stored park filter: Parks holds it as ParkFilter JSON (row 2 is the active one).
    /// </summary>
    [SQLite.Table("Filters")]
    public class Filters
    {
        [SQLite.PrimaryKey]
        public int FilterId { get; set; }

        public string Parks { get; set; }
    }

    /// <summary>
    /// The filters checked on the parks, by kind.
    /// </summary>
    public class ParkFilter
    {
        public List<FilterItem> Activities { get; set; }

        public List<FilterItem> Amenities { get; set; }

        public List<FilterItem> Counties { get; set; }

        public List<FilterItem> Regions { get; set; }
    }
}
