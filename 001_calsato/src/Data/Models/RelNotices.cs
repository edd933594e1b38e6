/*
 * Maps one row of the rel_notices table, which pairs a notice value with a park value under the
 * same names in JSON.
 */
using Newtonsoft.Json;

namespace calsato.Data.Models
{
    [SQLite.Table("rel_notices")]
    public class RelNotices
    {
        [SQLite.Column("notice")]
        [JsonProperty("notice")]
        public string Notice { get; set; }

        [SQLite.Column("park")]
        [JsonProperty("park")]
        public string Park { get; set; }

    }
}
