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
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        /// <summary>
        /// A day button of the check-in's day picker (PassportComboSelectVM): its text, and the
        /// text it shows as the header and as the chosen header when it is the day picked.
        /// </summary>
        public string Button { get; set; }
        public string HeaderButton { get; set; }
        public string SelectedHeaderButton { get; set; }
    }
}
