/*
 * Drives the map tab. It keeps the full park set and a shown subset, and turns that subset into
 * map Locations whenever the Parks setter or ReloadMap runs. Init needs Navigation set first: it
 * loads the parks, subscribes to marker taps that open a park's detail, and pushes FiltersPage. In
 * near-me mode, NearMeCommand clears the stored filters, and ContinueNearMeWithFilters narrows the
 * parks to those NearMeUtil returns and publishes them to DataService.FilteredData. CloseNearMe
 * goes back to all parks, and ConfigurationManager.CurrentConfig and Preferences carry the mode to
 * the rest of the app.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using calsato.Utility;
using calsato.Views;
using calsato.Views.Misc;
using calsato.Views.Tabbed;
using static System.String;
using Xamarin.CommunityToolkit.Extensions;
using calsato.Data.Models.Generic;

namespace calsato.Data.ViewModel
{
    public class TabMapViewModel : ViewModelBase
    {
        #region Constructor

        public TabMapViewModel()
        {
            // DisplayFilterPage is async void, so the command returns before any page is pushed.
            FilterCommand = new Command(async () => { DisplayFilterPage(); });

            CloseNearMeCommand = new Command(() => { CloseNearMe(); });
        }

        #endregion

        #region Variables

        private INavigation _navigation;
        private string _filterCounter;
        private string _parkCounter;
        /// <summary>
        /// The shown subset; after an empty near-me search it holds a single placeholder park that
        /// has only a Name.
        /// </summary>
        private ObservableCollection<Parks> _parks;
        /// <summary>
        /// The full set, reloaded from DataService.Parks by Init and Refresh; near-me narrows this
        /// set, never _parks.
        /// </summary>
        private IEnumerable<Parks> _parksDb;
        private List<string> _nearMeIds;
        private ObservableCollection<Location> _locations;

        private bool _isNearMeMode;
        private bool _isFilters;
        private bool _receivedMessage;

        #endregion

        #region Properties

        private string TAG => GetType().Name + ": ";

        public INavigation Navigation
        {
            set => _navigation = value;
        }

        public string FilterCounter
        {
            set
            {
                _filterCounter = value;
                // Empty text means unfiltered; a null value counts as filtered. IsFilters is only
                // ever turned on here, never off.
                ConfigurationManager.CurrentConfig.filtered_list = (value != "");
                if (value != "")
                    // show the filter box
                    IsFilters = true;
            }
        }

        public string ParkCounter
        {
            // The setter raises no change; Refresh raises ParkCounter itself.
            get => _parkCounter;
            set => _parkCounter = value;
        }

        /// <summary>
        /// Setting the parks puts their pins on the map.
        /// </summary>
        public ObservableCollection<Parks> Parks
        {
            set
            {
                _parks = value;
                // The value must not be null, since Count is read for the log.
                Logger.Debug("TabMapViewModel: Count: " + _parks.Count + ": ");
                // ReloadMap reads the field, so the field has to be assigned first.
                ReloadMap();
            }
        }

        public ObservableCollection<Location> Locations
        {
            get => _locations;
            set
            {
                _locations = value;
                OnPropertyChanged(nameof(Locations));
            }
        }

        public bool IsNearMeMode
        {
            get => _isNearMeMode;
            set
            {
                _isNearMeMode = value;
                ConfigurationManager.CurrentConfig.near_me = value;
                OnPropertyChanged(nameof(IsNearMeMode));
            }
        }

        public bool IsFilters
        {
            set
            {
                _isFilters = value;
                OnPropertyChanged(nameof(IsFilters));
            }
        }

        public TabMap TabMap
        {
            // The value is discarded; TabMap.GotoDetail below binds to the page type, because this
            // property has no getter.
            set { }
        }

        #endregion

        #region Commands

        

        /// <summary>
        /// The command parameter must be this TabMapViewModel. The loading dialog shown here is
        /// hidden once the near-me parks are shown.
        /// </summary>
        public ICommand NearMeCommand { get; } = new Command<object>(async obj =>
        {
            // The lambda is a property initializer and cannot reach this instance, hence the cast;
            // any other parameter throws.
            var viewModel = (TabMapViewModel) obj;

            var isOnline = Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet;

            if (isOnline)
            {
                UserDialogs.Instance.ShowLoading(
                    Constants.ProcessingRequest,
                    MaskType.Clear);

                viewModel.IsNearMeMode = true;

                //  Reset all filters first for user before exec nearme filter

                var clearFilter = new ParkFilter
                {
                    Activities = new List<FilterItem>(),
                    Amenities = new List<FilterItem>(),
                    Counties = new List<FilterItem>(),
                    Regions = new List<FilterItem>()
                };
                FiltersUtil.ClearFilters();

                // Activities is already empty, so this branch in effect only resets the
                // preference.
                if (Preferences.Get("have_history_activity", false))
                {
                    clearFilter.Activities = new List<FilterItem>();
                    Preferences.Set("have_history_activity", false);
                }
                
                await DataService.DbConn.ExecuteAsync("update Filters Set Parks=? where FilterId=2",
                    JsonConvert.SerializeObject(clearFilter));

                // Not awaited, so the analytics event is sent before the location lookup finishes,
                // and errors there are not caught here.
                viewModel.ContinueNearMeWithFilters();

                Analytics.TrackEvent("Near me Search on Map", new Dictionary<string, string> 
                {
                    { "IsPracticalSearch", "no" }
                });
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(
                    Constants.InternetErr,
                    Constants.NearMeInternetErr,
                    Constants.Ok);
            }
        });

        public ICommand FilterCommand { get; }

        public ICommand CloseNearMeCommand { get; }

        #endregion

        #region Methods

        public void Init()
        {
            // this is called upon Tab "ready"...
            // typically immediately after the local database has been loaded
            // nothing is shown to the user at this point

            _parksDb = DataService.Parks;

            // event receiver TabMap MapActivate
            MessagingCenter.Subscribe<FilterAlertPopup, string>("AppContext", "MapActivateMarker", (sender, msg) =>
            {
                Logger.Debug("MapActivate: {0}", msg);
                try
                {
                    // A "{}" payload is ignored.
                    if (msg == "{}")
                        return;
                    var nTask = Task.Factory.StartNew(async () =>
                    {
                        var parkId = msg;

                        FieldValueParser<string>.TryParseId(parkId, out int parkRelId);

                        // Ids from the first to the last sampleunits entry, inclusive, open the
                        // not-supported page instead of a detail.
                        if (parkRelId >= Constants.sampleunits[0] && parkRelId <= Constants.sampleunits.Last())
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                Analytics.TrackEvent("TabMap. Not supported in app.", new Dictionary<string, string>
                                {
                                    { "ParkId", $"{parkId}" }
                                });

                                // .. not supported in app. page.
                                await _navigation.PushAsync(new ParksNotSupport());
                            });
                            // This only leaves the inner lambda; the queued push runs later on the
                            // main thread.
                            return;
                        }
                        else
                            parkRelId = parkRelId < Constants.Parkids.Length
                                ? Constants.Parkids[parkRelId]
                                : Constants.parkmapbug[int.Parse(parkId)];

                        // Ids below Parkids.Length are mapped through Parkids; larger ones go
                        // through parkmapbug, keyed by the message text parsed again. Details are
                        // fetched by the mapped id.
                        await DataService.GetParkDetails(parkRelId.ToString());

                        // The lookup uses the raw message id, not the mapped one, and gives null
                        // when nothing matches.
                        var park = DataService.Parks.FirstOrDefault(p => p.Id.Equals(parkId));

                        if (park?.Name != null)
                        {
                            Logger.Debug("BACKEND_SRVC_PTNAME: {0}", park.Name.Trim());
                        }

                        await TabMap.GotoDetail(park);
                    });

                    // Waits for the async body itself, so its errors reach this catch.
                    nTask.Unwrap().Wait();
                }
                catch (Exception ex)
                {
                    // Any failure, including inner-task errors wrapped in an AggregateException by
                    // Wait, shows the loading dialog and pops the top page without animation.
                    UserDialogs.Instance.ShowLoading(
                        Constants.ProcessingRequest,
                        MaskType.Clear);

                    Device.BeginInvokeOnMainThread(async () => { await _navigation.PopAsync(false); });
                }
            });

            var q = _parksDb.OrderBy(park => park.Name);
            // Assigned to the field, bypassing the setter, so no pins are drawn yet.
            _parks = new ObservableCollection<Parks>(q);

            // Queued, so Init returns before FiltersPage is pushed.
            Device.BeginInvokeOnMainThread(async () => { await _navigation.PushAsync(new FiltersPage()); });
        }

        public void Refresh()
        {
            // this is called from TAB_Map when it reappears...

            _parksDb = DataService.Parks;

            var q = _parksDb.OrderBy(park => park.Name);


            // Field only: Refresh alone leaves the map pins unchanged.
            _parks = new ObservableCollection<Parks>(q);
            // sync filters back
            if(DataService.FilteredData?.Parks != null)
                DataService.FilteredData.Parks = _parks.ToList();


            // The field is null only until something sets it, so this runs once and marks the list
            // unfiltered.
            if (_filterCounter == null)
                FilterCounter = "";

            // update the Park Count

            if (_parks != null)
                _parkCounter = _parks.Count == 0
                    ? null
                    : _parks.Count + " park" + (_parks.Count == 1 ? "" : "s");

            // For example, 1 park gives "1 park", 12 give "12 parks" and none gives null; the
            // change is raised by hand because the field was set directly.
            OnPropertyChanged(nameof(ParkCounter));
        }

        async void DisplayFilterPage()
        {
            // Skips when the top page is a NavigationPage rooted on FiltersPage; off Android, this
            // never pushes anything.
            if ((Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault() as
                     NavigationPage)?.RootPage is
                 FiltersPage || Device.RuntimePlatform!="Android")
                return;
            
            await _navigation.PushModalAsync(new FiltersPage());
        }

        public void CloseNearMe()
        {
            // turn OFF the near me mode -- 'x' click
            IsNearMeMode = false;

            // back to all parks
            Refresh();
            // Needed because Refresh does not redraw the pins.
            ReloadMap();
        }

        /// <summary>
        /// A location per shown park with coordinates: its address, name, position and whether it
        /// is closed (state 3) or open (state 0).
        /// </summary>
        public void ReloadMap()
        {
            // Parks missing either coordinate get no pin, and this includes the placeholder. A
            // closed park gets state 3 and an open one gets 0.
            Locations = new ObservableCollection<Location>(_parks
                .Where(p => p.Latitude != null && p.Longitude != null)
                .Select(p => new Location($"{p.Street}, {p.City}", p.Name, new Position(p.Latitude.Value, p.Longitude.Value), p.IsClosed ? 3 : 0)));
        }

        void ClearFiltersShowNearMe()
        {
            _navigation.PopAsync();

            IsNearMeMode = true;

            MessagingCenter.Send("TabMap.cs", "Unselect");

            // also reset all filters ===

            var clearFilter = new ParkFilter
            {
                Activities = new List<FilterItem>(),
                Amenities = new List<FilterItem>(),
                Counties = new List<FilterItem>(),
                Regions = new List<FilterItem>()
            };

            DataService.DbConn.ExecuteAsync("update Filters Set Parks=? where FilterId=2",
                JsonConvert.SerializeObject(clearFilter));
            FiltersUtil.ClearFilters();

            // end reset all filters ===

            ContinueNearMeWithFilters();
        }

        async void ContinueNearMeWithFilters()
        {
            var isOnline = Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet;

            if (isOnline)
            {
                var coords = await NearMeUtil.GetUserLocation();

                // no location: the alert asks for the location permission
                if (coords == null)
                {
                    // Hides the dialog NearMeCommand showed before the location alert appears.
                    UserDialogs.Instance.HideLoading();
                    await _navigation.PushAsync(new LocationAlert());
                    return;
                }

                // Unlike the list tab, the shown order here follows _parksDb, not distance.
                _nearMeIds = (await NearMeUtil.GetParksNearMe()).Select(p => p.Id).ToList();

                // The setter puts the near-me parks' pins on the map.
                Parks = new ObservableCollection<Parks>(_parksDb.Where(q => _nearMeIds.Contains(q.Id)).ToList());


                // if no results...
                if (_parks.Count == 0)
                {
                    // Added after the setter ran, so the Locations list is not rebuilt for it.
                    _parks.Add(new Parks {Name = "No parks available for near me."});
                }

                // The placeholder is published too; FilteredData must be non-null here.
                DataService.FilteredData.Parks = _parks.ToList();

                ConfigurationManager.CurrentConfig.near_me_coords = $"{coords[0]},{coords[1]}";

                // Uses Xamarin.Essentials Preferences directly, while the list tab writes the same
                // key through Preferences.
                Device.BeginInvokeOnMainThread(() => Preferences.Set("have_near_me_filter", _isNearMeMode));

                UserDialogs.Instance.HideLoading();
            }
            else
            {
                // Reached only if connectivity dropped after NearMeCommand's own check.
                await Application.Current.MainPage.DisplayAlert(
                    Constants.InternetErr,
                    Constants.NearMeInternetErr,
                    Constants.Ok);
            }
        }

        #endregion
    }
}
