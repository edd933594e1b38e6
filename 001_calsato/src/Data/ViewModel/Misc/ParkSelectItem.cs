using System.Windows.Input;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using Xamarin.Forms;

namespace calsato.Data.ViewModel.Misc
{
    /// <summary>
    /// Wraps a park with a checked state for selection lists. CheckCommand is created in the
    /// parameterless constructor, which the other constructor chains to.
    /// </summary>
    public class ParkSelectItem : ViewModelBase
    {
        private Parks _park;
        private bool _isChecked;

        public ParkSelectItem()
        {
            CheckCommand = new Command(() => Check());
        }

        public ParkSelectItem(Parks park, bool isChecked = false) : this()
        {
            Park = park;
            IsChecked = isChecked;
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

        public Parks Park
        {
            get { return _park; }
            set
            {
                _park = value;
                OnPropertyChanged(nameof(Park));
            }
        }

        public ICommand CheckCommand { get; }

        void Check()
        {
            IsChecked = !IsChecked;
        }
    }
}
