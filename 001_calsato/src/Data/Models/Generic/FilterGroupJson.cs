using System.Collections.Generic;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// A group of search filter items; Type is kept as the raw feed string.
    /// </summary>
    public class FilterGroupJson
    {
        private string _group;
        private string _type;
        private List<FilterItem> _items;

        [JsonProperty("group")]
        public string Group { get => _group; set => _group = value; }

        [JsonProperty("type")]
        public string Type { get => _type; set => _type = value; }

        [JsonProperty("items")]
        public List<FilterItem> Items { get => _items; set => _items = value; }
    }
}
