using NLog;
using System.Collections.ObjectModel;
using System.Windows.Input;
using calsato.Data.DataStore.Base;
using calsato.Data.Services;
using calsato.Data.ViewModel.Base;
using calsato.Data.ViewModel.Misc;
using calsato.Data.Models;
using Xamarin.Forms;
using calsato.Services.Log;
using calsato.Services.NavigationService;
using calsato.Utils;
using calsato.Views.Pages;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Picks parks to save: always stores them locally and, when signed in, also sends them to the
    /// account and resyncs.
    /// </summary>
    public class SaveSelectVM : ViewModelBase
    {
        private string TAG => GetType().Name;
        ObservableCollection<ParkSelectItem> _parkItems;
        public ObservableCollection<ParkSelectItem> ParkItems
        {
            get { return _parkItems; }
            set { ChangeAndNotify(ref _parkItems, value); }
        }

        ObservableCollection<Parks> _parks;
        public ObservableCollection<Parks> Parks
        {
            get { return _parks; }
            set { ChangeAndNotify(ref _parks, value); }
        }

        public ICommand BackCommand { get; }
        public ICommand SaveSelectedCommand { get; }

        public void Init()
        {

        }

        public void Refresh()
        {

        }

        async void Back()
        {
            await CurrentPage.Navigation.PopAsync();
        }

        /// <summary>
        /// Local saves finish before leaving the page, so the home page refresh below sees them.
        /// </summary>
        async void SaveSelected()
        {
            foreach (var e in ParkItems)
            {
                if (e.IsSelected)
                {
                    var park = new Parks
                    {
                        active = e.active,
                        address = e.address,
                        agencyId = e.agencyId,
                        exitsCount = e.exitsCount,
                        feesCount = e.feesCount,
                        latitude = e.latitude,
                        latlng = e.latlng,
                        longitude = e.longitude,
                        kmlUrl = e.kmlUrl,
                        logo = e.logo,
                        overnightAccommodation = e.overnightAccommodation,
                        parkId = e.parkId,
                        name = e.name,
                        agency = e.agency,
                        events = e.events,
                        photos = e.photos,
                        parkActivities = e.parkActivities,
                        rulesAndRegulations = e.rulesAndRegulations,
                    };
                    // Each selected item is copied into a new Parks and saved one at a time, in
                    // list order.
                    await saved.SaveParkAsync(park);
                }
            }
            await CurrentPage.Navigation.PopAsync();
            ToastHelper.ShortMessage("Save selected park(s)");
            // Assumes the root page is a ControlPage whose current page is HomePage; any other
            // page makes the cast throw.
            var root = (ControlPage)Current.RootPage;
            var currentHome = (HomePage)root.CurrentPage;
            currentHome.viewModel.UpdateSavedPark();

            // The server upload happens after navigating away, so its result only shows as a
            // toast.
            if (Settings.LoggedIn)
            {
                var user = await GetUserContext();
                var selectedParks = new ObservableCollection<Parks>();

                // Builds the same copies again as one batch for a single server call.
                foreach (var e in ParkItems)
                {
                    if (e.IsSelected)
                    {
                        var park = new Parks
                        {
                            active = e.active,
                            address = e.address,
                            agencyId = e.agencyId,
                            exitsCount = e.exitsCount,
                            feesCount = e.feesCount,
                            latitude = e.latitude,
                            latlng = e.latlng,
                            longitude = e.longitude,
                            kmlUrl = e.kmlUrl,
                            logo = e.logo,
                            overnightAccommodation = e.overnightAccommodation,
                            parkId = e.parkId,
                            name = e.name,
                            agency = e.agency,
                            events = e.events,
                            photos = e.photos,
                            parkActivities = e.parkActivities,
                            rulesAndRegulations = e.rulesAndRegulations,
                        };
                        selectedParks.Add(park);
                    }
                }

                var invoke = (Device.RuntimePlatform == Device.iOS)
                    ? DialogHelper?.ShowLoading()
                    : null;

                var r = await Proxy.AddParksByUser(user, selectedParks);
                DialogHelper?.HideLoading(invoke);

                // On a null or invalid result nothing is shown and the list is not resynced; the
                // local saves above remain.
                if (r != null && r.IsValid)
                {
                    ToastHelper.ShortMessage(r.Message);
                    SyncSavedList();
                }
            }
        }

        public SaveSelectVM()
        {
            ParkItems = new ObservableCollection<ParkSelectItem>();
            Parks = new ObservableCollection<Parks>();
            BackCommand = new Command(Back);
            SaveSelectedCommand = new Command(SaveSelected);
            // Not awaited; the constructor returns before setup finishes.
            InitSetup();
        }
    }
}
