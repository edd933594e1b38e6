using Newtonsoft.Json;
using SQLite;

namespace calsato.Data.Models
{
    /// <summary>
    /// A park's gallery image that shows one of its activities (its title or description names
    /// the activity).
    /// </summary>
    [Table("nature_images")]
    public class NatureImage
    {
        [PrimaryKey, Column("url"), JsonProperty("url")]
        public string Url { get; set; }

        [Indexed, Column("park_id"), JsonProperty("parkId")]
        public string ParkId { get; set; }

        [Column("activity_id"), JsonProperty("activityId")]
        public int ActivityId { get; set; }

        [Column("title"), JsonProperty("title")]
        public string Title { get; set; }
    }
}
