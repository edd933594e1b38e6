/*
 * JSON shape of a notification with a title and body; both properties are setter-only, so the
 * values cannot be read back.
 */
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class NotificationJson
    {
        string title = null;
        string body = null;

        [JsonProperty("title")]
        public string Title
        {
            set { title = value; }
        }

        [JsonProperty("body")]
        public string Body
        {
            set { body = value; }
        }
    }
}
