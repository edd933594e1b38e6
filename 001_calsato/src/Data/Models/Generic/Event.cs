using Newtonsoft.Json;
using System;

namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// One event from the events feed.
    /// </summary>
    public class Event
    {
        /// <summary>
        /// Start and End are not nullable, so a missing value deserializes to DateTime.MinValue.
        /// </summary>
        private DateTime _start, _end;
        private string _description, _title, _url, _location;

        [JsonProperty("start")]
        public DateTime Start { get => _start; set => _start = value; }

        [JsonProperty("end")]
        public DateTime End { get => _end; set => _end = value; }
        
        [JsonProperty("description")]
        public string Description { get => _description; set => _description = value; }

        [JsonProperty("title")]
        public string Title { get => _title; set => _title = value; }
        [JsonProperty("url")]
        public string Url { get => _url; set => _url = value; }
        [JsonProperty("location")]
        public string Location { get => _location; set => _location = value; }

        /// <summary>
        /// Filled by EventListVM for the list, not sent by the feed: the park's id, the tense
        /// ("past", "today" or "upcoming"), the date text and the time text.
        /// </summary>
        [JsonIgnore]
        public string park_unit_id { get; set; }
        [JsonIgnore]
        public string tense { get; set; }
        [JsonIgnore]
        public string datestr { get; set; }
        [JsonIgnore]
        public string time { get; set; }
    }
}
