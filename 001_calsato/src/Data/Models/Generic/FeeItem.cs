/*
 * A fee label and cost that can be read from JSON or built directly; both setters go through the
 * base class's SetProperty.
 */
using Newtonsoft.Json;
using calsato.Data.ViewModel.Base;
using Xamarin.Forms;

namespace calsato.Data.Models.Generic
{
    public class FeeItem : ViewModelBase
    {
        private string _label;
        private string _cost;

        [JsonProperty("label")]
        public string Label
        {
            get { return _label; }
            set { SetProperty(value, ref _label); }
        }

        [JsonProperty("cost")]
        public string Cost
        {
            get { return _cost; }
            set { SetProperty(value, ref _cost); }
        }

        public FeeItem(string label, string cost)
        {
            Label = label;
            Cost = cost;
        }

        /// <summary>
        /// The label-only form leaves Cost null.
        /// </summary>
        public FeeItem(string label)
        {
            Label = label;
        }

        /// <summary>
        /// Newtonsoft.Json uses this parameterless constructor when more than one public
        /// constructor exists, then fills the properties.
        /// </summary>
        public FeeItem()
        {
        }

    }
}
