/*
 * A selectable filter option read from JSON; its ToggleCommand flips IsSelected and then runs
 * ChangeFunction, which is not deserialized and has to be assigned by the owner.
 */
using System.Windows.Input;
using Newtonsoft.Json;
using calsato.Data.ViewModel.Base;
using Xamarin.Forms;

namespace calsato.Data.Models.Generic
{
    public class FilterItem : ViewModelBase
    {
        private string _id;
        private string _label;
        private bool _isSelected;
        private System.Action _changeFunction;

        [JsonProperty("id")]
        public string Id { get => _id; set => _id = value; }

        [JsonProperty("label")]
        public string Label { get => _label; set => _label = value; }

        [JsonProperty("isSelected")]
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(value, ref _isSelected);
        }

        [JsonIgnore]
        public System.Action ChangeFunction { get => _changeFunction; set => _changeFunction = value; }

        public FilterItem()
        {
            // The command is built once per instance here, so ToggleCommand is never null.
            ToggleCommand = new Command(Toggle);
        }

        public ICommand ToggleCommand { get; }

        private void Toggle()
        {
            IsSelected = !IsSelected;
            // ChangeFunction must be set before the command runs; it is called after the flip, so
            // the callback sees the new IsSelected value.
            ChangeFunction();
        }
    }
}
