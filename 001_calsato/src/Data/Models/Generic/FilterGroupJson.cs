using System.Collections.Generic;
using Newtonsoft.Json;
using calsato.Data.ViewModel.Base;

namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// A group of search filter items; Type is kept as the raw feed string.
    /// </summary>
    public class FilterGroupJson : ViewModelBase
    {
        /// <summary>
        /// The two types: a switch or a checkbox on the filter page.
        /// </summary>
        public static readonly string SWITCH = "switch";
        public static readonly string CHECKBOX = "checkbox";

        private string _id;
        private bool _isChecked;
        private string _group;
        private string _type;
        private List<FilterItem> _items;

        [JsonProperty("group")]
        public string Group { get => _group; set => _group = value; }

        [JsonProperty("type")]
        public string Type { get => _type; set => _type = value; }

        [JsonProperty("items")]
        public List<FilterItem> Items { get => _items; set => _items = value; }

        [JsonProperty("id")]
        public string Id { get => _id; set => _id = value; }

        /// <summary>
        /// Whether the user has the filter on.
        /// </summary>
        [JsonProperty("isChecked")]
        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(value, ref _isChecked);
        }
    }
}
