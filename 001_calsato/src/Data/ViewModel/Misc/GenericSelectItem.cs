using calsato.Data.ViewModel.Base;

namespace calsato.Data.ViewModel.Misc
{
    /// <summary>
    /// Selectable id/name row for checkbox lists. Each setter raises its own change so bindings
    /// update one at a time.
    /// </summary>
    public class GenericSelectItem : ViewModelBase
    {
        private string _id;
        private string _name;
        private bool _isChecked;

        public GenericSelectItem()
        {
        }

        /// <summary>
        /// isChecked defaults to false, so new items start unchecked.
        /// </summary>
        public GenericSelectItem(string id, string name, bool isChecked = false)
        {
            Id = id;
            Name = name;
            IsChecked = isChecked;
        }

        public string Id
        {
            set
            {
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public string Name
        {
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsChecked
        {
            set
            {
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
    }
}
