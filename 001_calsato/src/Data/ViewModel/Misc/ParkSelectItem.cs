/*
 * Wraps a park as a checkable item for selection lists. Park and IsChecked raise changes when set,
 * and CheckCommand flips IsChecked. The other display properties are plain auto-properties, so
 * changes to them after binding are not announced.
 */
using System;
using System.Windows.Input;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using Xamarin.Forms;

namespace calsato.Data.ViewModel.Misc
{
    public class ParkSelectItem : ViewModelBase
    {
        private Parks _park;
        private bool _isChecked;

        public ParkSelectItem()
        {
            // The other constructor chains to this one, so every instance gets the command.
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

        /// <summary>
        /// A park of the check-in's pickers: its name, the park and the day chosen for it (none
        /// yet: today), and the texts and icon of its box (PassportComboSelectVM).
        /// </summary>
        public string Title { get; set; }
        public Parks Item { get; set; }
        public DateTime? SelectedDate { get; set; }
        public string Id { get; set; }
        public string Header1 { get; set; }
        public string Header2 { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Button { get; set; }
        public ImageSource Icon { get; set; }

        void Check()
        {
            // Going through the setter raises the change, so a bound checkbox follows each toggle.
            IsChecked = !IsChecked;
        }
    }
}
