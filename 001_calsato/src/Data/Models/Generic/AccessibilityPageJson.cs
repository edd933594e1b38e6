/*
 * Holds a page read from JSON with Newtonsoft.Json: its title, its text and a modified value that
 * stays a plain string and is not parsed as a date.
 */
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class AccessibilityPageJson
    {
        private string _text, _modified, _title;

        [JsonProperty("text")]
        public string Text { get => _text; set => _text = value; }

        [JsonProperty("modified")]
        public string Modified { get => _modified; set => _modified = value; }

        [JsonProperty("title")]
        public string Title { get => _title; set => _title = value; }
    }
}
