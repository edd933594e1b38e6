/*
 * Local record of a fetched file, kept in the "downloaded" table and keyed by file. Only the
 * checksum is written to or read from JSON.
 */
using Newtonsoft.Json;
using SQLite;

namespace calsato.Data.Models
{
    [Table("downloaded")]
    public class Downloaded
    {
        private string file;
        private string checksum;
        private string location;

        /// <summary>
        /// JsonIgnore on File and Location means an object built from JSON has both null, so they
        /// must be set before inserting.
        /// </summary>
        [PrimaryKey]
        [Column("file")]
        [JsonIgnore]
        public string File { get { return file; } set { file = value; } }

        [Column("location")]
        [JsonIgnore]
        public string Location { get { return location; } set { location = value; } }

        [Column("checksum")]
        [JsonProperty(PropertyName = "checksum")]
        public string Checksum { get { return checksum; } set { checksum = value; } }
    }
}
