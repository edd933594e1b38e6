using System.Linq;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using calsato.Utility;
using calsato.Views.Misc;

namespace calsato.Data.ViewModel
{
    public partial class FiltersPageVM
    {
        public FiltersPageVM()
        {
            ClearCommand = new Command(Clear);
            BackCommand = new Command(Back);
            ChangeCommand = new Command(Change);

            // Clear on the "no matching parks" alert
            MessagingCenter.Subscribe<Application>(this, "FilterClearParks", sender => Clear());
        }

        /// <summary>
        /// Shows the filters at full strength; when none are loaded yet they are fetched, and the
        /// lists fill when they arrive.
        /// </summary>
        private void ResetFilters()
        {
            ShowName = AppResource.Filters;
            Opacity = 1;
            if (SwitchFilters1.Count + SwitchFilters2.Count + CheckboxFilters.Count == 0)
            {
                FiltersUtil.RetrieveFilters();
            }
        }

        /// <summary>
        /// A filter was checked or unchecked: recount, and when the checked filters now match no
        /// park, the filter alert offers to clear them. The switches shown while Init fills the
        /// lists report their checks too; those wait for the count Refresh makes.
        /// </summary>
        private void Change()
        {
            if (!_initialized)
            {
                return;
            }
            var matchedBefore = !NoMatchingParks;
            OnFilterChanged();
            if (NoMatchingParks && matchedBefore)
            {
                Application.Current.MainPage.Navigation.PushPopupAsync(new FilterAlertPopup());
            }
        }
    }
}
