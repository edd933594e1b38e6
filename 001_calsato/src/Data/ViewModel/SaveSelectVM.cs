/*
 * Lists the parks in the local Parks table that are not yet saved, lets the user tick some, and
 * stores the ticked ones. The constructor creates the collections and commands and then starts
 * InitSetup without awaiting it, so ParkItems fills in after the page has bound to it.
 * SaveSelected writes each ticked park to the saved repository, closes the page and refreshes the
 * My Parks view model. When the user is logged in, it then sends the same selection to the web API
 * and syncs the saved list.
 */
using NLog;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using calsato.Data.Repository;
using calsato.Data.ViewModel.Base;
using calsato.Data.ViewModel.Misc;
using calsato.Data.Models;
using Xamarin.Forms;
using calsato.Utility;

namespace calsato.Data.ViewModel
{
    public class SaveSelectVM : ViewModelBase
    {
        private string TAG => GetType().Name;
        ObservableCollection<ParkSelectItem> _parkItems;
        public ObservableCollection<ParkSelectItem> ParkItems
        {
            get { return _parkItems; }
            set { SetProperty(ref _parkItems, value); }
        }

        ObservableCollection<Parks> _parks;
        public ObservableCollection<Parks> Parks
        {
            get { return _parks; }
            set { SetProperty(ref _parks, value); }
        }

        SavedRepo saved = new SavedRepo();

        public ICommand BackCommand { get; }
        public ICommand SaveSelectedCommand { get; }

        public void Init()
        {

        }

        public void Refresh()
        {

        }

        /// <summary>
        /// The parks not yet saved, by name, to choose from; the parks are fetched first when none
        /// are stored yet.
        /// </summary>
        async Task InitSetup()
        {
            await DataService.LoadParksAsync();
            // Parks are excluded by name, not by Id, so any listed park whose name matches a saved
            // one is left out.
            var savedNames = saved.GetSavedParks().Select(p => p.Name).ToList();
            // The sort runs in the table query. The name filter runs in memory on the list that
            // ToList returns.
            foreach (var park in App.Connection.Table<Parks>().OrderBy(p => p.Name).ToList().Where(p => !savedNames.Contains(p.Name)))
                ParkItems.Add(new ParkSelectItem(park));
        }

        async void Back()
        {
            await App.CurrentPage.Navigation.PopAsync();
        }

        async void SaveSelected()
        {
            foreach (var e in ParkItems)
            {
                if (e.IsChecked)
                {
                    // Only these six fields are carried into the saved row. Any other field of the
                    // listed park keeps its default.
                    var park = new Parks
                    {
                        Inactive = e.Park.Inactive,
                        Street = e.Park.Street,
                        Latitude = e.Park.Latitude,
                        Longitude = e.Park.Longitude,
                        Id = e.Park.Id,
                        Name = e.Park.Name,
                    };
                    await saved.SaveParkAsync(park);
                }
            }
            // The page is popped before the cast below, so the navigation page's current page is
            // the one underneath, which is expected to be My Parks.
            await App.CurrentPage.Navigation.PopAsync();
            UserDialogs.Instance.Toast("Save selected park(s)");
            // Assumes the shown tab is a navigation page whose current page is My Parks; any other
            // page makes the cast throw.
            var root = (NavigationPage)((TabbedPage)Application.Current.MainPage).CurrentPage;
            var currentHome = (Views.Saved.MyParksMainPage)root.CurrentPage;
            currentHome.viewModel.Refresh();

            // A second pass over the same ticked items builds the list sent to the web API. This
            // pass happens only for a logged-in user.
            if (App.IsLoggedIn)
            {
                var user = App.UserContext;
                var selectedParks = new ObservableCollection<Parks>();

                foreach (var e in ParkItems)
                {
                    if (e.IsChecked)
                    {
                        var park = new Parks
                        {
                            Inactive = e.Park.Inactive,
                            Street = e.Park.Street,
                            Latitude = e.Park.Latitude,
                            Longitude = e.Park.Longitude,
                            Id = e.Park.Id,
                            Name = e.Park.Name,
                        };
                        selectedParks.Add(park);
                    }
                }

                // The loading dialog is only created on iOS; elsewhere loading stays null and
                // nothing is hidden.
                var loading = (Device.RuntimePlatform == Device.iOS)
                    ? UserDialogs.Instance.Loading()
                    : null;

                var result = await App.SavedRS.AddParksByUser(user, selectedParks);
                loading?.Hide();

                // If the result is null or unsuccessful, there is no toast and no sync, but the
                // parks saved locally in the first loop stay saved.
                if (result != null && result.Success)
                {
                    UserDialogs.Instance.Toast(result.Message);
                    await App.SavedRS.SyncSavedList(user);
                }
            }
        }

        public SaveSelectVM()
        {
            // ParkItems must exist before InitSetup starts, because InitSetup adds to it.
            ParkItems = new ObservableCollection<ParkSelectItem>();
            Parks = new ObservableCollection<Parks>();
            BackCommand = new Command(Back);
            SaveSelectedCommand = new Command(SaveSelected);
            InitSetup();
        }
    }
}
