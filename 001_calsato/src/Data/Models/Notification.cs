/*
 * Received notification stored in the "notification" table with an auto-assigned integer id and
 * mapped to JSON. The received date uses a custom converter with a fixed format, the image is raw
 * bytes, and the read and expiry flags are plain booleans.
 */
using Newtonsoft.Json;
using SQLite;

namespace calsato.Data.Models
{
    [Table("notification")]
    public class Notification
    {
        private int id;
        private System.DateTime dateReceived;
        private string message;
        private string url;
        private string type;
        private bool messageRead;
        private bool expires;
        private byte[] image;

        /// <summary>
        /// AutoIncrement lets SQLite assign the id on insert; sqlite-net writes it back into Id, so
        /// leave it 0 for new rows.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Column("id")]
        [JsonProperty(PropertyName = "id")]
        public int Id { get { return id; } set { id = value; } }

        /// <summary>
        /// The JSON key is "createDate" though the column is "date_received"; the format string
        /// goes to the converter constructor.
        /// </summary>
        [Column("date_received")]
        [JsonProperty(PropertyName = "createDate")]
        [JsonConverter(typeof(Converters.DateFormatConverter), "MM/dd/yyyy hh:mm tt")]
        public System.DateTime DateReceived { get { return dateReceived; } set { dateReceived = value; } }

        [Column("message")]
        [JsonProperty(PropertyName = "message")]
        public string Message { get { return message; } set { message = value; } }

        [Column("url")]
        [JsonProperty(PropertyName = "url")]
        public string Url { get { return url; } set { url = value; } }

        [Column("type")]
        [JsonProperty(PropertyName = "type")]
        public string Type { get { return type; } set { type = value; } }

        [Column("message_read")]
        [JsonProperty(PropertyName = "messageRead")]
        public bool MessageRead { get { return messageRead; } set { messageRead = value; } }

        /// <summary>
        /// NullValueHandling.Ignore makes a JSON null skip this non-nullable bool, leaving it false
        /// instead of failing to convert.
        /// </summary>
        [Column("expires")]
        [JsonProperty(PropertyName = "expires", NullValueHandling = NullValueHandling.Ignore)]
        public bool Expires { get { return expires; } set { expires = value; } }

        /// <summary>
        /// Newtonsoft writes a byte array as a base64 string; SQLite stores it as a blob.
        /// </summary>
        [Column("image")]
        [JsonProperty(PropertyName = "image")]
        public byte[] Image { get { return image; } set { image = value; } }
    }
}
