using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using SQLiteNetExtensions.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using calsato.Helper;
using calsato.Services.Interfaces;
using calsato.Views;
using calsato.Views.Misc;
using calsato.Views.Tabbed;
using static System.String;
using Xamarin.CommunityToolkit.Extensions;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// View model behind the map tab. It keeps the near-me state and park set and opens a park's
    /// detail when a map marker message comes in.
    /// </summary>
    public class TabMapViewModel : ViewModelBase
    {
        #region Constructor

        public TabMapViewModel()
        {
            FilterCommand = new Command(async () => { DisplayFilterPage(); });

            CloseNearMeCommand = new Command(() => { CloseNearMe(); });
        }

        #endregion

        #region Variables

        private INavigation _navigation;
        private string _filterCounter;
        private string _parkCounter;
        private ObservableCollection<Parks> _parks;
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
                ConfigurationManager.CurrentConfig.filtered_list = (value != "");
                if (value != "")
                    // show the filter box
                    IsFilters = true;
            }
        }

        public string ParkCounter
        {
            set => _parkCounter = value;
        }

        public ObservableCollection<Parks> Parks
        {
            set
            {
                _parks = value;
                Log.p("TabMapViewModel: Count: " + _parks.Count + ": ");
            }
        }

        public ObservableCollection<Location> Locations
        {
            set
            {
                _locations = value;
                OnPropertyChanged(nameof(Locations));
            }
        }

        public bool IsNearMeMode
        {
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
            set { }
        }

        #endregion

        #region Commands

        

        /// <summary>
        /// The command parameter must be this TabMapViewModel. The loading dialog shown here is not
        /// hidden anywhere in this class.
        /// </summary>
        public ICommand NearMeCommand { get; } = new Command<object>(async obj =>
        {
            var _thisVM = (TabMapViewModel) obj;

            var icc = Connectivity.NetworkAccess == NetworkAccess.Internet;

            if (icc)
            {
                UserDialogs.Instance.ShowLoading(
                    Constants.ProcessingRequest,
                    MaskType.Clear);

                _thisVM.IsNearMeMode = true;

                //  Reset all filters first for user before exec nearme filter

                var clearFilter = new ParkFilter
                {
                    Activities = new List<Filter>(),
                    Amenities = new List<Filter>(),
                    Counties = new List<Filter>(),
                    Regions = new List<Filter>()
                };

                if (Property.Get("have_history_activity", false))
                {
                    clearFilter.Activities = new List<Filter>();
                    Property.Set("have_history_activity", false);
                }
                
                await DataService.DbConn.ExecuteAsync("update Filters Set Parks=? where FilterId=2",
                    JsonConvert.SerializeObject(clearFilter));

                _thisVM.ContinueNearMeWithFilters();

                Analytics.TrackEvent("Near me Search on Map", new Dictionary<string, string> 
                {
                    { "IsPracticalSearch", "no" }
                });
            }
            else
            {
                await Repository.ShowMessageAsync(
                    Constants.InternetErr,
                    Constants.NetErr4,
                    Constants.Ok);
            }
        });

        public ICommand FilterCommand { get; }

        public ICommand CloseNearMeCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Subscribes on every call, so calling it more than once adds a handler each time and one
        /// marker tap is then handled more than once.
        /// </summary>
        public void Init()
        {
            // this is called upon Tab "ready"...
            // typically immediately after the local database has been loaded
            // nothing is shown to the user at this point

            _parksDb = DataService.Parks;

            // event receiver TabMap MapActivate
            MessagingCenter.Subscribe<FilterAlertPopup, string>("AppContext", "MapActivateMarker", (sender, msg) =>
            {
                Log.p("MapActivate: ", msg);
                try
                {
                    // "{}" is an empty marker payload and is ignored.
                    if (msg == "{}")
                        return;
                    var nTask = Task.Factory.StartNew(async () =>
                    {
                        var parkId = msg;

                        // Ids inside the sampleunits range open the not-supported page. Other ids
                        // are mapped through Parkids when they fall inside its length, and through
                        // parkmapbug otherwise.
                        FieldValueParser<string>.TryParseId(parkId, out int parkRelId);

                        if (parkRelId >= Constants.sampleunits[0] && parkRelId <= Constants.sampleunits.Last())
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                Analytics.TrackEvent("TabMap. Not supported in app.", new Dictionary<string, string>
                                {
                                    { "ParkId", $"{parkId}" }
                                });

                                // .. not supported in app. page.
                                await _navigation.PushAsync(new ParksNotSupport());
                            });
                        else
                            parkRelId = parkRelId < Constants.Parkids.Length
                                ? Constants.Parkids[parkRelId]
                                : Constants.parkmapbug[int.Parse(parkId)];

                        await DataService.GetParkDetails(parkRelId.ToString());

                        // .Result blocks this worker thread until the database read completes.
                        var lp = Repository.GetAllDbParks().Result.FirstOrDefault(p => p.OrcsId.Equals(parkId));

                        if (lp?.Park_Name != null)
                        {
                            Log.p("BACKEND_SRVC_PTNAME: ", lp.Park_Name.Trim());
                        }

                        await TabMap.GotoDetail(lp);
                    });

                    // Wait only covers the outer task from StartNew, so errors inside the async
                    // body do not reach this catch.
                    nTask.Wait();
                }
                catch (Exception ex)
                {
                    // On failure the loading dialog is shown again and the top page is popped
                    // without animation.
                    UserDialogs.Instance.ShowLoading(
                        Constants.ProcessingRequest,
                        MaskType.Clear);

                    Device.BeginInvokeOnMainThread(async () => { await _navigation.PopAsync(false); });
                }
            });

            var q = _parksDb.OrderBy(park => park.Park_Name);
            _parks = new ObservableCollection<Parks>(q);

            Device.BeginInvokeOnMainThread(async () => { await _navigation.PushAsync(new FilterMain()); });
        }

        public void Refresh()
        {
            // this is called from TAB_Map when it reappears...

            _parksDb = DataService.Parks;

            var q = _parksDb.OrderBy(park => park.Park_Name);


            _parks = new ObservableCollection<Parks>(q);
            // sync filters back
            if(DataService.FilteredData?.Parks != null)
                DataService.FilteredData.Parks = _parks.ToList();


            // Unlike the list tab, this checks for null, so the first refresh sets an empty
            // counter.
            if (_filterCounter == null)
                FilterCounter = "";

            // update the Park Count

            if (_parks != null)
                _parkCounter = _parks.Count == 0
                    ? null
                    : _parks.Count + " park" + (_parks.Count == 1 ? "" : "s");

            OnPropertyChanged(nameof(ParkCounter));
        }

        async void DisplayFilterPage()
        {
            if ((Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault() as
                     NavigationPage)?.RootPage is
                 FilterMain || Device.RuntimePlatform!="Android")
                return;
            
            await _navigation.PushModalAsync(new FilterMain());
        }

        public void CloseNearMe()
        {
            // turn OFF the near me mode -- 'x' click
            IsNearMeMode = false;

            ClearFiltersShowNearMe();
        }

        public void ReloadMap()
        {
        }

        void ClearFiltersShowNearMe()
        {
            _navigation.PopAsync();

            IsNearMeMode = true;

            // Tells the map page to clear its marker selection before the near-me results replace
            // the parks.
            MessagingCenter.Send("TabMap.cs", "Unselect");

            // also reset all filters ===

            var clearFilter = new ParkFilter
            {
                Activities = new List<Filter>(),
                Amenities = new List<Filter>(),
                Counties = new List<Filter>(),
                Regions = new List<Filter>()
            };

            DataService.DbConn.ExecuteAsync("update Filters Set Parks=? where FilterId=2",
                JsonConvert.SerializeObject(clearFilter));

            // end reset all filters ===

            ContinueNearMeWithFilters();
        }

        async void ContinueNearMeWithFilters()
        {
            var icc = Connectivity.NetworkAccess == NetworkAccess.Internet;

            if (icc)
            {
                var thecoords = await JsonService.GetCurrentCoords();

                _nearMeIds = await Json.GetXamarinNearestParkIds(
                    ConfigurationManager.CurrentConfig.max_kms,
                    thecoords);

                // The setter here only logs the count and raises no property change, so map
                // bindings are not notified.
                Parks = new ObservableCollection<Parks>(_parks.Where(q => _nearMeIds.Contains(q._id)).ToList());


                // if no results...
                if (_parks.Count == 0)
                {
                    _parks.Add(new Parks {Park_Name = "No parks available for near me."});
                }

                DataService.FilteredData.Parks = _parks.ToList();

                ConfigurationManager.CurrentConfig.near_me_coords = $"{thecoords[0]},{thecoords[1]}";

                // Uses Xamarin.Essentials Preferences directly, while the list tab writes the same
                // key through Property.
                Device.BeginInvokeOnMainThread(() => Preferences.Set("have_near_me_filter", _isNearMeMode));
            }
            else
            {
                await Repository.ShowMessageAsync(
                    Constants.InternetErr,
                    Constants.NetErr4,
                    Constants.Ok);
            }
        }

        #endregion
    }
}
