using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using SQLite;

using Flurl.Http;
using Newtonsoft.Json;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using calsato.DS;
using calsato.Data;
using calsato.Data.Common;
using calsato.Data.AppModels;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.RS;
using calsato.Data.Sync;
using calsato.Utility;
using calsato.Views;

namespace calsato
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        private String TAG => this.GetType().Name;

        public static int WorkingEnv { set { repo.WorkingEnv = value; } }

        private static MainRepo repo;
        private static GeneralRS generalRS;
        private static PassportRS passportRS;
        private static SavedRS savedRS;
        private static GeneralSync generalSync;
        private static SQLiteConnection _connection;
        private static MessageHelper _messageHelper;

        private static int mapToUse = -1;

        // lets set to avoid retrieving list of pins multiple times
        private static int pinListIndex = -1;

        // lets set how long the tab bar rendered
        private static double tabBarHeight;

        private static bool isSyncingDownloaded = false;
        private static Task syncParksDataTask = Task.CompletedTask;

        private static bool syncParksData;
        private static bool firstRunComplete;
        private static FlyoutPage flyoutPage;
        private static List<MenuSection> menuSections;
        private static List<FilterGroupJson> filters;
        private static Stack<string> currentItems;
        private static UserContext currentUserContext;
        private static HomeTabbed homeTabbed;
        private static List<ObjectTime> objectTimeList;
        private static IFirebaseAnalytics tracker;
        private static bool isNearMeMode;
        private static bool isOnStart;
        private static Dictionary<string, int> parksState;
        private static MarcTron.Plugin.Controls.MTAdView ads;

        public static int MapToUse { set { mapToUse = value; } }
        public static double TabBarHeight { set { tabBarHeight = value; } }

        // pass global states for data syncing progress over the app
        // if true, meaning not yet finished
        public static bool SyncParksData { set { syncParksData = value; } }
        public static bool FirstRunComplete { set { firstRunComplete = value; } }
        public static bool IsSyncingDownloaded { set { isSyncingDownloaded = value; } }

        // the background refresh started with the app, until it is done
        public static Task SyncParksDataTask { get { return syncParksDataTask; } }

        public static FlyoutPage FlyoutPage { get { return flyoutPage; } set { flyoutPage = value; } }

        // set one tab for the home page that displays all of the Menu Items
        public static List<MenuSection> MenuSections { get { return menuSections; } set { menuSections = value; } }

        // set once on app load for global consumption
        public static List<FilterGroupJson> Filters { set { filters = value; SortFilters(); } }

        // the filters as the filter page shows them: the switches in two columns, then the
        // checkboxes; the same collections all along, refilled when the filters are loaded
        public static System.Collections.ObjectModel.ObservableCollection<FilterGroupJson> SwitchFilters1 { get; } = new System.Collections.ObjectModel.ObservableCollection<FilterGroupJson>();
        public static System.Collections.ObjectModel.ObservableCollection<FilterGroupJson> SwitchFilters2 { get; } = new System.Collections.ObjectModel.ObservableCollection<FilterGroupJson>();
        public static System.Collections.ObjectModel.ObservableCollection<FilterGroupJson> CheckboxFilters { get; } = new System.Collections.ObjectModel.ObservableCollection<FilterGroupJson>();

        // the ids of the parks matching the checked filters, kept when the filter page is left
        public static List<string> FilteredParkIds { get; set; }

        // this doesnt have to be a static stack variable, but its more consistent
        public static Stack<string> CurrentItems { set { currentItems = value; } }
        public static UserContext UserContext { get { return currentUserContext; } set { currentUserContext = value; } }

        // signed in while an account is selected; setting it false (sign-out) forgets that account
        public static bool IsLoggedIn { get { return currentUserContext != null; } set { if (!value) repo.SetUserContext(null); } }

        // the newsletter sign-up: its web API address and the key it is sent with
        public static string URL_SEND_EMAIL => "AddSubscription/".ToApiUrl();
        public static readonly string KEY_ADD_SUBSCRIPTION = "calsato-app";
        public static readonly string KEY_PASSWORD_RESET_SUCCESSFUL = "Your password has been reset. Please sign in with your new password.";
        public static HomeTabbed HomeTabbed { set { homeTabbed = value; } }

        // the page the user sees: the top modal page, else the innermost shown tab, navigation or
        // flyout detail page
        public static Page CurrentPage
        {
            get
            {
                var modals = Current.MainPage.Navigation.ModalStack;
                var page = modals.Count > 0 ? modals[modals.Count - 1] : Current.MainPage;
                while (true)
                {
                    var inner = (page as IPageContainer<Page>)?.CurrentPage ?? (page as FlyoutPage)?.Detail;
                    if (inner == null || inner == page) return page;
                    page = inner;
                }
            }
        }
        public static MainRepo Repo { get { return repo; } }
        public static GeneralRS GeneralRS { get { return generalRS; } }
        public static GeneralSync GeneralSync { get { return generalSync; } }
        public static PassportRS PassportRS { get { return passportRS; } }
        public static SavedRS SavedRS { get { return savedRS; } }
        public static SQLiteConnection Connection { get { return _connection; } }
        public static MessageHelper MessageHelper { get { return _messageHelper; } }

        // set app globally if its engage on near me mode
        // we will use this to disable passport modules
        public static bool IsNearMeMode { set { isNearMeMode = value; } }
        public static bool IsOnStart { set { isOnStart = value; } }

        // dictionaries of Parks State for consumption all over the app
        public static Dictionary<string, int> ParksState { get { return parksState; } set { parksState = value; } }

        // the park opened from its web page, and whether the detail shows it; its text is then the
        // main part of that page
        public static bool IsFromWeb { get; set; }
        public static Parks ParkWeb { get; set; }

        public static MarcTron.Plugin.Controls.MTAdView Ads { set { ads = value; } }

        // ads are shown once the platform has set up its ad view
        public static bool IsAdSupported() { return ads != null; }

        public App()
        {
            Xamarin.CommunityToolkit.Initializer.XCT.Init();

            InitializeComponent();

            EnterpriseHelpers.EnterpriseInitialize();

            // Tables are created before any repository is built, because every repository and sync
            // object below shares this one connection.
            _connection = new SQLiteConnection(DependencyService.Get<IFileService>().GetLocalFilePath(Constants.DbNameV3, "data"));
            _connection.CreateTable<Account>();
            _connection.CreateTable<Passport>();
            _connection.CreateTable<Program>();
            _connection.CreateTable<PassportProgram>();
            _connection.CreateTable<Parks>();
            _connection.CreateTable<CounterPoint>();
            _connection.CreateTable<SaFacility>();
            _connection.CreateTable<SendAmerica>();
            _connection.CreateTable<Stamp>();
            _connection.CreateTable<PassportStampSubmission>();
            _connection.CreateTable<PassportStampOtherSubmission>();
            _connection.CreateTable<PassportStampManifest>();
            _connection.CreateTable<GamificationCategory>();
            _connection.CreateTable<SocialMediaCampaignSubmission>();
            _connection.CreateTable<Campaign>();
            _connection.CreateTable<Award>();
            _connection.CreateTable<PhotoOpportunity>();
            _connection.CreateTable<WebTile>();
            _connection.CreateTable<ParksState>();
            _connection.CreateTable<ExploreSection>();
            _connection.CreateTable<SaveBookmark>();
            _connection.CreateTable<SaveFolder>();
            _connection.CreateTable<ParkUnitContact>();
            _connection.CreateTable<ParkOperatingHours>();
            // CreateTable on an existing table only adds missing columns, so the repeated Parks,
            // CounterPoint and SaFacility calls leave the schema unchanged.
            _connection.CreateTable<Parks>();
            _connection.CreateTable<AmenityPark>();
            _connection.CreateTable<AmenityCategory>();
            _connection.CreateTable<PassportCounterPoint>();
            _connection.CreateTable<CounterPoint>();
            _connection.CreateTable<TWIOICounterPointLink>();
            _connection.CreateTable<SendAFeeMultiplier>();
            _connection.CreateTable<EntranceFee>();
            _connection.CreateTable<RateDescription>();
            _connection.CreateTable<FacilityRate>();
            _connection.CreateTable<FacilityReservation>();
            _connection.CreateTable<FacilityRateEffectiveDate>();
            _connection.CreateTable<FacilityLink>();
            _connection.CreateTable<SaFacility>();
            _connection.CreateTable<TourType>();
            _connection.CreateTable<Tour>();

            // The data layer's own tables (Data/Models).
            _connection.CreateTable<Amenities>();
            _connection.CreateTable<Calsato>();
            _connection.CreateTable<Counter>();
            _connection.CreateTable<Downloaded>();
            _connection.CreateTable<Downloads>();
            _connection.CreateTable<Favorites>();
            _connection.CreateTable<Fees>();
            _connection.CreateTable<Gallery>();
            _connection.CreateTable<Notices>();
            _connection.CreateTable<Notification>();
            _connection.CreateTable<ParkPass>();
            _connection.CreateTable<RelAmenities>();
            _connection.CreateTable<RelNotices>();
            _connection.CreateTable<Data.Models.Resources>();
            _connection.CreateTable<Saved>();
            _connection.CreateTable<SyncDate>();
            _connection.CreateTable<Units>();
            _connection.CreateTable<Terms>();
            _connection.CreateTable<SubFeature>();
            _connection.CreateTable<NatureImage>();
            _connection.CreateTable<ParkParams>();
            _connection.CreateTable<Media>();
            _connection.CreateTable<Filters>();

            // The repositories must come after the tables exist and before the ParksState query
            // and settings lookups that read through them.
            repo = new MainRepo(_connection);
            generalRS = new GeneralRS(_connection);
            passportRS = new PassportRS(_connection);
            savedRS = new SavedRS(_connection);
            generalSync = new GeneralSync(_connection);

            // Keyed by Category, so two rows sharing a category make ToDictionary throw; an empty
            // table gives an empty dictionary.
            ParksState = App.Connection.Table<ParksState>().Select(c =>
               new
               {
                   Cat = c.Category,
                   Id = c.Id
               }
            ).ToDictionary(c => c.Cat, c => c.Id);

            _messageHelper = new MessageHelper();


            // initialize flurl http extension and add a defined timeout rule
            var timeout = TimeSpan.FromSeconds(int.Parse(passportRS.GetSettings("HTTP_TIMEOUT")?.Value));
            FlurlHttp.Configure(settings =>
            {
                settings.Timeout = timeout;
            });


            // Runs after the timeout is configured and before the account is restored.
            generalRS.LogAppFirstRunComplete();

            // intialize the user context for crud operations check for cred
            String selected_account = Preferences.Get(Constants.SELECTED_ACCOUNT, null);
            // With no stored account the user context stays null and ParksState keeps every
            // category.
            if (selected_account != null)
            {
                // The stored preference is a string id, so it is converted before looking up the
                // context.
                UserContext =  repo.GetUserContext(Convert.ToInt32(selected_account));
                var jo = JsonConvert.DeserializeObject<dynamic>(currentUserContext.LoginJson);
                var todoItems = jo["todoItems"];
                ParksState = App.Connection.Table<ParksState>()
                    .ToList()
                    .Where(ps => (bool?)todoItems[ps.Category] != true)
                    .Select(c =>
                        new
                        {
                            Cat = c.Category,
                            Id = c.Id
                        }
                    ).ToDictionary(c => c.Cat, c => c.Id);
            }

            // load default first step of application
            MainPage = new HomeTabbed(new Page[] {
                new Views.MainPage() { Title = AppResource.MainPageTitle },
                new NavigationPage(new NearMeTabbed()) { Title = AppResource.NearMeTab },
                new NavigationPage(new SearchTabbed()) { Title = AppResource.SearchTab },
                new NavigationPage(new Views.Passport.MainPage()) { Title = AppResource.PassportPageTitle },
                new NavigationPage(new Views.Saved.MyParksMainPage()) { Title = AppResource.SavedPageTitle }
            });
        }

        protected override async void OnStart()
        {
            // isOnStart is only set from outside; when it is false the event sync below is
            // skipped.
            var startingUp = isOnStart;
            if (startingUp && isNearMeMode)
            {
                // lets call the api events
                if (String.IsNullOrEmpty(currentUserContext?.SelectedPassportNumber))
                {
                    // Not awaited, so the event sync runs alongside the rest of startup.
                    App.LoadEventGeneralSyncAsync();
                }
            }

            // the background refresh of the parks data; start goes on without waiting for it
            syncParksDataTask = Task.Run(SyncParksDataAsync);

            // setup Passport menu if user context is available
            if (currentUserContext != null) App.SetupPassportMenuItems();

            // With no stored account there is no login JSON; an empty one keeps the reads below safe.
            var userContext = JsonConvert.DeserializeObject<dynamic>(currentUserContext?.LoginJson ?? "{}");

            // get crashed variable from persistent storage 
            // if its true, lets create a simple event to appcenter
            if (Preferences.Get(Constants.APP_CRASHED, "False").ToLower() == "true")
            {
                // Every value here is read from the restored account, and the slug comes from the
                // username in the login JSON.
                var properties = new Dictionary<string, string>
                {
                    { "site_id", currentUserContext?.SelectedPassportNumber },
                    {"event", "crash"},
                    {"livemode", currentUserContext?.LivemodeAccessToken },
                    { "initial_session_id",  currentUserContext?.InitialSessionId },
                    {"slug", (string)userContext["username"] }
                };

                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Custon_Event", properties);

                // lets set the crashed back to default
                Preferences.Set(Constants.APP_CRASHED, "False");
            }

            // check if it has crashed while use the app
            // log in an event in the app center if it does
            AppCenter.Start("android=<appcenter-app-secret>",
                  typeof(Analytics), typeof(Crashes));

            // A second crash flag kept in the local database, separate from the preference flag
            // above.
            if (App.generalRS.GetCrashed().Value == Constants.TRUE)
            {
                var properties = new Dictionary<string, string>
                {
                    { "favorite_food", "item" },
                    {"event", "crash"}
                };

                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("User_Event", properties);

                // Cleared after reporting so the next start does not log it again.
                App.generalRS.SetCrashed(Constants.FALSE);

                Analytics.TrackEvent("Check App Crashed Response from appcenter:");
            }

            // Runs last, after the crash reporting has finished.
            await App.Repo.SendUserContextChange();
        }

        protected override void OnSleep()
        {
            // Saved before the first-run check, so the last-used time is kept even on the first
            // run.
            App.Repo.SaveLastUsedTracking(DateTime.UtcNow);

            // dont log on the first run so it does not hit an unhandle exception
            var firstRunComplete = generalRS.HasFirstRunCompleted().Value;
            // Nothing is sent outbound until the first run has been marked complete.
            if (firstRunComplete == Constants.FALSE) return;

            var dic = new Dictionary<String, String>();
            // Passes an empty dictionary; the outbound service gets no properties from here.
            Tracker.LogEvent("on_sleep", dic);
        }

        protected override void OnResume()
        {
        }

        private void RunTests()
        {
        }

        /// <summary>
        /// Puts the loaded filters into the filter page's collections by type.
        /// </summary>
        private static void SortFilters()
        {
            var switches = filters.Where(f => f.Type == FilterGroupJson.SWITCH).ToList();
            var lists = new[] { SwitchFilters1, SwitchFilters2, CheckboxFilters };
            var sorted = new[] { switches.Take((switches.Count + 1) / 2), switches.Skip((switches.Count + 1) / 2), filters.Where(f => f.Type == FilterGroupJson.CHECKBOX) };
            for (int i = 0; i < lists.Length; i++)
            {
                lists[i].Clear();
                foreach (var filter in sorted[i]) lists[i].Add(filter);
            }
        }

        /// <summary>
        /// Pulls the parks' events from the web API in the background.
        /// </summary>
        public static async Task LoadEventGeneralSyncAsync()
        {
            var result = await generalRS.Events(new System.Threading.CancellationTokenSource());
            if (!result.IsNoError()) Logger.Warn(nameof(App), "Event sync failed: {0}", result.Message);
        }

        /// <summary>
        /// The refresh of the parks data: when the web API is up, the parks (all of them on the
        /// first start), the passes and the notices, then on the date threshold the parks changed
        /// since the last refresh with their downloads, and the downloads of the parks kept on the
        /// device. Otherwise the stored data stays in use.
        /// </summary>
        public static async Task SyncParksDataAsync()
        {
            syncParksData = true;
            try
            {
                if (!await RestUtil.GetWebServerStatus())
                {
                    Logger.Warn(nameof(App), "The parks web API is not available; the app shows the parks data stored on the device.");
                    return;
                }
                ParksUtil.LoadSyncDates();
                if (_connection.Table<Parks>().Count() == 0) await ParksUtil.IsParksSetNeedUpdateAsync();
                ParkPassUtil.RetrieveAllParkPassAndUpdateSyncDate();
                await NoticesUtil.IsNoticesSetNeedUpdateAsync();
                firstRunComplete = true;

                isSyncingDownloaded = true;
                if (!await SyncUtil.EnqueueInitialization()) Logger.Warn(nameof(App), "The parks refresh did not finish; it runs again at the next start.");
                foreach (var park in _connection.Query<Parks>("SELECT * FROM parks WHERE id IN (SELECT park FROM downloads WHERE on_device = ?)", DownloadsUtil.ON_DEVICE))
                {
                    new ParkThreader(park).LoadDownloadsAndPullParkData();
                }
                Logger.Info(nameof(App), "Parks data refreshed: {0} parks, {1} passes, {2} notices, {3} downloads on the device.", _connection.Table<Parks>().Count(), _connection.Table<ParkPass>().Count(), _connection.Table<Notices>().Count(), _connection.Table<Downloads>().Where(d => d.IsOnDevice == DownloadsUtil.ON_DEVICE).Count());
            }
            catch (Exception e)
            {
                Logger.Error(nameof(App), "The parks data refresh failed: {0}", e.Message);
            }
            finally
            {
                isSyncingDownloaded = false;
                syncParksData = false;
            }
        }

        /// <summary>
        /// Adds the passport section to the menu once an account is signed in.
        /// </summary>
        public static void SetupPassportMenuItems()
        {
            if (menuSections == null) menuSections = new List<MenuSection>();
            if (menuSections.Any(s => s.Any(i => i.PageClass == typeof(Views.Passport.MainPage).FullName))) return;

            menuSections.Add(new MenuSection(new List<Data.Models.Generic.MenuItem>
            {
                new Data.Models.Generic.MenuItem { Label = AppResource.PassportPageTitle, PageClass = typeof(Views.Passport.MainPage).FullName }
            }) { Section = AppResource.PassportPageTitle });
        }

        public static calsato.DS.IFirebaseAnalytics Tracker
        {
            get
            {
                // The platform's analytics service, registered with DependencyService.
                return DependencyService.Get<IFirebaseAnalytics>();
            }
        }
        public static List<ObjectTime> ObjectTimeList
        {
            get
            {
                // log current time and local time included
                var currentUTC = DateTime.UtcNow;

                // Adds a Central time copy of the same UTC instant next to the UTC value.
                var currentCentral = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(currentUTC, TimeUtil.TIME_ZONE);

                // A fresh list on each read, so both entries share the instant taken at that call.
                return new List<ObjectTime>() 
                {
                    new ObjectTime("current_date", currentUTC, 0),
                    new ObjectTime("current_date_central", currentCentral, 0)
                };
            }
        }
    }
}
