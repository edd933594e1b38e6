using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using calsato.Utility;
using calsato.Views;
using calsato.Views.Misc;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Essentials;
using static System.String;
using Xamarin.CommunityToolkit.Extensions;
using calsato.Views.Tabbed;
using calsato.Data.Models.Generic;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// View model behind the park list tab: holds the full park set from the local database, the
    /// list currently shown, the search text and the near-me state, and pushes changes to the view
    /// through property-changed notifications.
    /// </summary>
    public class TabListViewModel : ViewModelBase
    {
        #region Constructor

        public TabListViewModel()
        {
            // The command parameter must be a Parks instance; any other object makes the casts
            // below throw.
            DetailCommand = new Command<object>(async obj =>
            {
                await DataService.GetParkDetails((Parks) obj);

                // navigate to the detail page anyway
                await TabMap.GotoDetail((Parks) obj);

                // The image lookup runs after navigation, so the detail page opens without waiting
                // for it. StartNew with an async lambda returns a Task of Task, so the outer await
                // finishes once the inner work has started, not when it completes.
                await Task.Factory.StartNew(async () => 
                {
                    // series of checks before searching for a park's image: Db cached & Server

                    // was the search done? Params cached?
                    var search = await DataService.DbConn.QueryAsync<ParkParams>("SELECT * FROM ParkParams WHERE ParkId=?",
                        ((Parks)obj).Id);

                    // No cached ParkParams row for this park means the media location has never
                    // been looked up, so it is fetched and this pass stops there.
                    if (search.Count == 0)
                    {
                        Logger.Debug("MediaLocationSearch from service");

                        await DataService.GetMediaLocation((Parks)obj);
                        return;
                    }

                    // if media id empty then exit
                    var parkParams = search.First();
                    // A cached row with an empty Link means an earlier lookup found no media, so
                    // there is no photo to attach.
                    if (IsNullOrEmpty(parkParams.Link))
                    {
                        Logger.Debug("MediaLocationSearch - from service - results is empty");
                        return;
                    }


                    // all checks passed use them for image download
                    Logger.Debug("MediaLocationSearch cached: " + parkParams);

                    Logger.Debug("MediaLocationSearch - from service");
                    var media = await DataService.DbConn.QueryAsync<Media>("SELECT Link,Template FROM Media WHERE ParkId=?",
                        parkParams.ParkId);
                    
                    // modify the model
                    ((Parks)obj).ImageUrl=media.FirstOrDefault()?.Link;

                    // This raises the change for the list property name, not for the single park,
                    // so bindings on Parks get refreshed.
                    OnPropertyChanged(nameof(Parks));
                });
            });
            FilterCommand = new Command(async () => { DisplayFilterPage(); });
            RefreshParksCommand = new Command(() =>
            {
                RefreshParks();
            });
            CloseNearMeCommand = new Command(() => CloseNearMe());
            InitializeFilters();
        }

        #endregion

        #region Variables

        private INavigation _navigation;
        private string _filterCounter;
        private string _parkCounter;
        private string _searchText;
        private string _parkCount;
        private ObservableCollection<Parks> _parks;
        private IEnumerable<Parks> _parksDb;
        private List<string> _nearMeIds;
        private Parks _park;

        private bool _isNearMeMode;
        private bool _isActIndVisible;
        private bool _isFilters;
        private bool _isAndroid;

        #endregion

        #region Properties

        private string TAG => GetType().Name + ": ";

        public INavigation Navigation
        {
            set => _navigation = value;
        }

        public string FilterCounter
        {
            get => _filterCounter;
            set
            {
                _filterCounter = value;
                // Any non-empty counter text marks the list as filtered in the shared
                // configuration; an empty string clears that mark.
                ConfigurationManager.CurrentConfig.filtered_list = (value != "");
                if (value != "")
                    // show the filter box
                    IsFilters = true;
                OnPropertyChanged(nameof(FilterCounter));
            }
        }

        public string ParkCounter
        {
            get => _parkCounter;
            set
            {
                _parkCounter = value;
                OnPropertyChanged(nameof(ParkCounter));
            }
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                SearchTextChanged();
                OnPropertyChanged(nameof(Parks));
                OnPropertyChanged(nameof(SearchText));
            }
        }

        public ObservableCollection<Parks> Parks
        {
            get => _parks;
            set
            {
                _parks = value;
                OnPropertyChanged(nameof(Parks));
            }
        }

        public Parks Park
        {
            get => _park;
            set
            {
                _park = value;
                OnPropertyChanged(nameof(Park));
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

        public bool IsActIndVisible
        {
            get => _isActIndVisible;
            set
            {
                _isActIndVisible = value;
                OnPropertyChanged(nameof(IsActIndVisible));
            }
        }

        public bool IsFilters
        {
            get => _isFilters;
            set
            {
                _isFilters = value;
                OnPropertyChanged(nameof(IsFilters));
            }
        }

        public bool IsAndroid
        {
            get => _isAndroid;
            set
            {
                _isAndroid = value;
                OnPropertyChanged(nameof(IsAndroid));
            }
        }

        

        #endregion

        #region Commands

        

        public ICommand DetailCommand { get; }

        /// <summary>
        /// The command parameter must be this view model itself, because the static initializer has
        /// no access to the instance.
        /// </summary>
        public ICommand NearMeCommand { get; } = new Command<object>(async obj =>
        {
            var viewModel = (TabListViewModel) obj;
            viewModel.IsActIndVisible = true;

            var isOnline = Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet;

            if (isOnline)
            {
                viewModel.IsNearMeMode = true;

                // Reset all filters first for user before exec nearme filter

                var clearFilter = new ParkFilter
                {
                    Activities = new List<FilterItem>(),
                    Amenities = new List<FilterItem>(),
                    Counties = new List<FilterItem>(),
                    Regions = new List<FilterItem>()
                };
                FiltersUtil.ClearFilters();

                // close filter page if open
                if ((Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault() as
                             NavigationPage)?.RootPage is
                     FiltersPage)
                {
                    // The cast repeats the check above, so it only runs when the top page's root
                    // is a FiltersPage.
                    var filterPage = (FiltersPage) (Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault() as
                         NavigationPage)?.RootPage;
                    await viewModel._navigation.PopAsync();
                    
                    // The filter page has its binding context cleared, its content rebuilt and its
                    // context bound again, so it shows the reset filters the next time it opens.
                    filterPage.BindingContext = null;
                    filterPage.Content = null;
                    filterPage.Content = filterPage.Build();
                    filterPage.BindingContext = filterPage.ViewModel;
                }

                if (Preferences.Get("have_history_activity", false))
                {
                    clearFilter.Activities = new List<FilterItem>();
                    Preferences.Set("have_history_activity", false);
                }
                
                // FilterItem row 2 stores the active park filter as JSON; writing empty lists clears
                // every filter before near-me is applied.
                await DataService.DbConn.ExecuteAsync("update Filters Set Parks=? where FilterId=2",
                    JsonConvert.SerializeObject(clearFilter));

                await App.GeneralSync.SyncAll(new System.Threading.CancellationTokenSource());
                // This is not awaited, so the analytics event below is sent before the near-me
                // results arrive.
                viewModel.ContinueNearMeWithFilters();

                Analytics.TrackEvent("Near me Search on list", new Dictionary<string, string> 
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

                viewModel.IsActIndVisible = false;
            }
        });

        public ICommand FilterCommand { get; }

        public ICommand RefreshParksCommand { get; }

        public ICommand CloseNearMeCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Must run after Navigation is set, because it pushes the filter page through _navigation.
        /// </summary>
        public void Init()
        {
            // clear the NearMe flag -- may turn ON later
            IsNearMeMode = false;
            ConfigurationManager.CurrentConfig.near_me = false;

            // this is called upon Tab "ready"...
            // typically immediately after the local database has been loaded
            // nothing is shown to the user at this point

            _parksDb = DataService.Parks;

            // add filter page here
            _navigation.PushModalAsync(new FiltersPage());
        }

        public void Refresh()
        {
            // this is called from TAB_Parks when it reappears...

            _parksDb = DataService.Parks;

            // Parks are sorted by name so the list order stays stable across refreshes.
            var q = _parksDb.OrderBy(park => park.Name);

            _parks = new ObservableCollection<Parks>(q);
            
            // sync filters back
            if(DataService.FilteredData?.Parks != null)
                DataService.FilteredData.Parks = _parks.ToList();

            OnPropertyChanged(nameof(Parks));

            // This only fires when the counter is already an empty string, so the filter flag is
            // set to match it again; a null counter is left as it is.
            if (_filterCounter == "")
                FilterCounter = "";

            // update the Park Count
            if (_parks != null)
                _parkCounter = _parks.Count == 0
                    ? null
                    : _parks.Count + " park" + (_parks.Count == 1 ? "" : "s");

            // because this has been just refresh
            IsActIndVisible = false;

            OnPropertyChanged(nameof(ParkCounter));
        }

        async void DisplayFilterPage()
        {
            // The filter page is skipped when it is already on top, and on any platform other than
            // Android.
            if ((Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault() as
                     NavigationPage)?.RootPage is
                 FiltersPage || Device.RuntimePlatform!="Android")
                return;
            
            await _navigation.PushModalAsync(new FiltersPage());
        }

        void CloseNearMe()
        {
            // turn OFF the near me mode -- 'x' click
            IsNearMeMode = false;

            // back to all parks
            Refresh();
        }

        async void RefreshParks()
        {
            // modal remote parks
            if ((Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet) == false)
                return;
            IsActIndVisible = true;
            await App.GeneralSync.SyncAll(new System.Threading.CancellationTokenSource());
            IsActIndVisible = false;
            await Application.Current.MainPage.DisplayAlert(
                Constants.RemLocationAdd,
                Constants.RemPartList,
                Constants.Ok);
        }

        public void InitializeFilters()
        {
        }

        /// <summary>
        /// Search matches on park name, sub-activity (amenity) name or county (the park's city),
        /// ignoring case. A null search text throws here.
        /// </summary>
        void SearchTextChanged()
        {
            // search the park database for the pattern
            var q = _parksDb.Where(s => s.Name.ToLower().Contains(_searchText.ToLower()) ||
                                        s.Amenities.Any(i => i.ToLower().Contains(_searchText.ToLower())) ||
                                        (s.City ?? "").ToLower().Contains(_searchText.ToLower()))
                .OrderBy(v => v.Name).ToList();

            _parks = new ObservableCollection<Parks>(q);

            // the count of the matches; none when nothing matches
            ParkCounter = q.Count == 0 ? null : q.Count + " park" + (q.Count == 1 ? "" : "s");

            // When there are matches they are shown as they are; otherwise a single placeholder
            // row is added.
            if (_parks.Count > 0)
                return;

            // remove previous "hack" text

            _parks.Clear();

            // add the "hack" text
            (typeof(Collection<Parks>).GetField("items", System.Reflection.BindingFlags.Instance
                                                                | System.Reflection.BindingFlags.Public
                                                                | System.Reflection.BindingFlags.NonPublic)
                ?.GetValue(_parks) as IList)?.Add(new Parks {Name = "No parks listed."});
        }

        void ClearFiltersShowNearMe()
        {
            // This pop is not awaited, so it can still be running when the near-me search starts.
            _navigation.PopAsync();

            IsNearMeMode = true;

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

        /// <summary>
        /// Only keeps parks from all the parks (_parksDb) that are within max_kms of the device, so
        /// a list that has already been narrowed is not narrowed further.
        /// </summary>
        async void ContinueNearMeWithFilters()
        {
            var isOnline = Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet;

            if (isOnline)
            {
                var coords = await NearMeUtil.GetUserLocation();

                // no location: the alert asks for the location permission
                if (coords == null)
                {
                    IsActIndVisible = false;
                    await _navigation.PushAsync(new LocationAlert());
                    return;
                }

                _nearMeIds = (await NearMeUtil.GetParksNearMe()).Select(p => p.Id).ToList();

                // Assigning through the Parks setter raises the change, so the view gets the
                // near-me subset, nearest first.
                Parks = new ObservableCollection<Parks>(_parksDb.Where(q => _nearMeIds.Contains(q.Id)).OrderBy(q => _nearMeIds.IndexOf(q.Id)).ToList());

                // if no results...
                if (_parks.Count == 0)
                {
                    // ...display 'no parks' message
                    _parks.Add(new Parks {Name = "No parks available for near me."});
                }
                // For example 1 gives "1 park" and 3 gives "3 parks"; the placeholder row is not
                // counted.
                var found = _parks.Count(p => p.Id != null);
                _parkCount = found + " park" + (found == 1 ? "" : "s");
                ParkCounter = _parkCount;
                
                DataService.FilteredData.Parks = _parks.ToList();
                // near me faded icon fix
                App.IsNearMeMode = _isNearMeMode;
                // This compares MainPage with itself, so filtered_list is always set to true.
                ConfigurationManager.CurrentConfig.filtered_list = Application.Current.MainPage == Application.Current.MainPage;
                
                
                IsActIndVisible = false;

                // Coordinates are stored as "lat,lon" text, taken as elements 0 and 1 of the
                // returned array.
                ConfigurationManager.CurrentConfig.near_me_coords = $"{coords[0]},{coords[1]}";

                Device.BeginInvokeOnMainThread(() => { Preferences.Set("have_near_me_filter", _isNearMeMode);});
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(
                    Constants.InternetErr,
                    Constants.NearMeInternetErr,
                    Constants.Ok);
            }
        }
        #endregion
    }
}
