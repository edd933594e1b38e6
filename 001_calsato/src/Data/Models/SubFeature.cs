using Newtonsoft.Json;
using SQLite;

namespace calsato.Data.Models
{
    /// <summary>
    /// An activity of a park (one of its amenities) with the title shown for it and, once found,
    /// the image that goes with it. ActivityId is the activity's place among the app's amenity
    /// groups (AmenitiesUtil.PrimaryGroups, from 1); 0 for any other amenity.
    /// </summary>
    [Table("subfeatures")]
    public class SubFeature
    {
        /// <summary>
        /// The park id and the description, e.g. "101/Hiking".
        /// </summary>
        [PrimaryKey, Column("id"), JsonProperty("id")]
        public string Id { get; set; }

        [Indexed, Column("park_id"), JsonProperty("parkId")]
        public string ParkId { get; set; }

        [Column("activity_id"), JsonProperty("activityId")]
        public int ActivityId { get; set; }

        [Column("title"), JsonProperty("title")]
        public string Title { get; set; }

        [Column("description"), JsonProperty("description")]
        public string Description { get; set; }

        [Column("image_url"), JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }
    }
}
