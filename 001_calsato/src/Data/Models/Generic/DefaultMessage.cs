/*
 * Pairs a notification part and a data part read from JSON; either stays null when its property is
 * absent.
 */
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class DefaultMessage
    {
        private NotificationJson _notification;
        private DataJson _data;

        [JsonProperty("notification")]
        public NotificationJson Notification { get => _notification; set => _notification = value; }

        [JsonProperty("data")]
        public DataJson Data { get => _data; set => _data = value; }
    }
}
