/*
 * Maps one row of the rel_amenities table, which pairs a park value with an amenity value under
 * the same names in JSON.
 */
using Newtonsoft.Json;
using calsato.Converters;

namespace calsato.Data.Models
{
    [SQLite.Table("rel_amenities")]
    public class RelAmenities
    {
        [SQLite.Column("park")]
        [JsonProperty("park")]
        public string Park { get; set; }

        [SQLite.Column("amenity")]
        [JsonProperty("amenity")]
        public string Amenity { get; set; }
    }
}
