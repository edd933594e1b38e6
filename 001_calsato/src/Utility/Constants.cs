
namespace calsato.Utility
{
    public static class Constants 
    {
        public static readonly string DEVELOPER_EMAIL = "apps.developer@parks.example";
        /// <summary>
        /// The error codes are distinct powers of two, so they can be combined and tested as bit
        /// flags, e.g. 8 | 32 = 40. RV_OK is 0, meaning no bits are set.
        /// </summary>
        public static readonly int RV_OK = 0;
        public static readonly int RV_GENERAL_EXCEPTION = 4;
        public static readonly int RV_INVALID_CREDENTIALS_EXCEPTION = 8;
        public static readonly int RV_SERVICE_UNAVAILABLE_EXCEPTION = 16;
        public static readonly int RV_EXPIRED_CREDENTIALS_EXCEPTION = 32;
        public static readonly string STATUS_SUCCESS = "success";
        public static readonly string STATUS_FAIL = "fail";
        public static readonly string MAPS_DIR = "Maps";

        /// <summary>
        /// These labels are matched inside download URLs and against stored asset types, so the
        /// exact text, including spaces and case, matters.
        /// </summary>
        public static readonly string DOWNLOAD_TYPE_FACILITY = "Facility Image";
        public static readonly string DOWNLOAD_TYPE_TRAIL = "Trail Image";
        public static readonly string DOWNLOAD_TYPE_INTERACTIVE = "Interactive Map";
        public static readonly string DOWNLOAD_TYPE_KML = "KML Trail map";
        public static readonly string DOWNLOAD_TYPE_GUIDE = "Park Guide";

        /// <summary>
        /// Preference keys. Renaming one leaves values saved under the old key unread.
        /// </summary>
        public static readonly string FILTERS_TOKEN = "Filters";
        public static readonly string SAVED_PARKS_TOKEN = "Saved Parks";
        public static readonly string PASSPORT_PARKS_TOKEN = "Passport Parks";

        /// <summary>
        /// 30 * 1000 = 30000 ms, which is 30 seconds.
        /// </summary>
        public static readonly int CHECK_INTERVAL = (30 * 1000); // time in milliseconds (milli * 1000 = sec)

        public static readonly string LOG_NAME = "TXPKS_LOG";

        public static readonly string MSG_REMOVE = "Remove Parks";
        public static readonly string MSG_CLEAR = "Clear Filters";
        public static readonly string MSG_CONTINUE = "Continue";
        public static readonly string MSG_CLOSE = "Close";
        public static readonly string MSG_THREAD_COMPLETE = "thread_complete";

        public static readonly string CHOOSE = "Choose";
        public static readonly string TODAY = "Today";
        public static readonly string TOMORROW = "Tomorrow";
        public static readonly string YESTERDAY = "Yesterday";
        public static readonly string SPECIFIC_DAY = "Specific Day";
        public static readonly string URL_EVENTS = "https://childrenindiscovery.org/activities/program/find-a-cid-program/";
        public static readonly string SYNC_MESSAGES_TITLE = "Syncing messages";

        // track the current active tab for persistence after an orientation change
        public static readonly string CURRENT_LIST = "CURRENT_LIST";
        public static readonly string CURRENT_MAP = "CURRENT_MAP";
        public static readonly string CURRENT_SAVED = "CURRENT_SAVED";
        public static readonly string CURRENT_PASSPORT = "CURRENT_PASSPORT";
        public static readonly string CURRENT_MORE = "CURRENT_MORE";

        public static readonly string ALLOW_LANDSCAPE = "ALLOW_LANDSCAPE";
        public static readonly string PREVENT_LANDSCAPE = "PREVENT_LANDSCAPE";

        public static readonly string ADS_ID = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";

        /// <summary>
        /// Analytics events of the side menu, and the parameter that carries an error message.
        /// </summary>
        public static readonly string MENU_LOGIN = "menu_login";
        public static readonly string MENU_SETTINGS = "menu_settings";
        public static readonly string MENU_LOGOUT = "menu_logout";
        public static readonly string MENU_LOGOUT_ERROR = "menu_logout_error";
        public static readonly string MENU_SHARE = "menu_share";
        public static readonly string MENU_UPDATE = "menu_update";
        public static readonly string PARAM_MESSAGE = "message";

        /// <summary>
        /// The app's web site (ends in "/"), the store page prefix the package name is appended to,
        /// and the user agent the park pass pages are loaded with.
        /// </summary>
        public static readonly string CALSATO_URL = "https://app.parkservice.example/";
        public static readonly string APP_STORE_URL = "https://play.google.com/store/apps/details?id=";
        public static readonly string USER_AGENT_PARK_PASS = "calsato-parkpass";

        // ISO-8601 DateTimeFormat.  Some devices (iPhone 6 plus - D:) don't have the timezone saved as "Z" (UTC) or +-00:00
        // e.g. 2020-05-24T21:00:00.000-05:00
        public const string DATE_FORMAT = "yyyy-MM-dd'T'HH:mm:ssZ";

        /// <summary>
        /// The "K" specifier writes "Z" for UTC, an offset such as -05:00 for local times, and
        /// nothing for unspecified kinds.
        /// </summary>
        public const string DATE_FORMAT_TZ = "yyyy-MM-dd'T'HH:mm:ssK";

        // datetime formatting method for displays
        public const string DATE_FORMAT_TWELVEHOUR = "MM/dd/yyyy hh:mm tt";

        /** Development flag to switch between Shell and TabbedPage **/
        public const bool USE_SHELL = true;

        public static readonly string TEMP_EMAIL = "parks.tester@parks.example";

        /// <summary>
        /// Park status codes, running from 0 to 2.
        /// </summary>
        public static readonly int PARK_OPEN = 0;
        public static readonly int PARK_CLOSED = 1;
        public static readonly int PARK_W_ALERT = 2;

        /// <summary>
        /// The local database file, the preference keys of the signed-in account id and the crash
        /// flag, and the text values of boolean settings.
        /// </summary>
        public static readonly string DbNameV3 = "calsato_v3.db3";
        public static readonly string SELECTED_ACCOUNT = "SELECTED_ACCOUNT";
        public static readonly string APP_CRASHED = "APP_CRASHED";
        public static readonly string TRUE = "True";
        public static readonly string FALSE = "False";

        /// <summary>
        /// The background refresh: detail logging, the sync-date keys (the local tables' names in
        /// sync_dates, also named in its messages), the media download option, the messages of a
        /// failed step, the notices shown on the main menu, whether their media is fetched ahead,
        /// and the preference key of a pass's sales date.
        /// </summary>
        public static readonly bool DEBUG = false;
        public static readonly string SERVICE_SYNCDATE_NEWS = Data.Utility.DBTable.NOTICES;
        public static readonly string SERVICE_SYNCDATE_PASS = Data.Utility.DBTable.PARK_PASSES;
        public static readonly string SERVICE_SYNCDATE_PARKS = Data.Utility.DBTable.PARKS;
        public static readonly string Settings_Media_OPTION = "Settings_Media_OPTION";
        public static readonly string FailedSaveStr = "Failed to save ";
        public static readonly string TimeoutStr = "Timed out syncing ";
        public static readonly string ConnectionStr = "Lost the connection syncing ";
        public static readonly string OperationFailedStr = "Could not store ";
        public static readonly string ErrorLoadingStr = "Error loading the media of ";
        public static readonly int MAIN_MENU_NOTICE_COUNT = 5;
        public static readonly bool PRELOAD_MEDIA = false;
        public static readonly string PASS_DATE_KEY = "PASS_DATE_{0}";
        /// Messages of the park list and map: no internet for near me, the remote parks added, and
        /// the loading text.
        /// </summary>
        public static readonly string InternetErr = "No Internet Connection";
        public static readonly string NearMeInternetErr = "Finding the parks near you needs an internet connection. Please try again when you are online.";
        public static readonly string Ok = "OK";
        public static readonly string RemLocationAdd = "Parks Updated";
        public static readonly string RemPartList = "The latest parks from the parks department are now in the list.";
        public static readonly string ProcessingRequest = "Processing request...";

        /// <summary>
        /// Map marker ids: the range of unit ids the app has no page for (first and last), the
        /// park id of each low marker id, and the park id of each marker id past those.
        /// </summary>
        public static readonly int[] sampleunits = { 900, 999 };
        public static readonly int[] Parkids = { };
        public static readonly int[] parkmapbug = { };

        /// <summary>
        /// Analytics event of the filter page's Back.
        /// </summary>
        public static readonly string MENU_FILTER = "menu_filter";

        /// <summary>
        /// Near me: a fixed test spot instead of the device's location (LocationTestValue 1 to 3,
        /// see NearMeUtil), whether a park's near-me id must be in the settings' list, that id,
        /// and the value of the show-parks-near-me setting that turns it off.
        /// </summary>
        public static readonly bool LocationTesting = false;
        public static readonly int LocationTestValue = 1;
        public static readonly bool MAP_DoesParkBeingNearByCheckNecessary = false;
        public static readonly double NEAR_MY_PARK_ID = 1;
        public static readonly string SHOW_PARKS_NEAR_ME_FASLE = "false";

        /// <summary>
        /// Height of the ad banner.
        /// </summary>
        public static readonly double ADHEIGHT = 50;

        /// <summary>
        /// Passport check-in: no park or day chosen, the position that is no fix, and the titles
        /// of the note's save and close dialogs.
        /// </summary>
        public static readonly string EMPTY = "";
        public static readonly double[] LocationInvalid = { 0, 0 };
        public static readonly string SAVE_NOTE_TITLE = "Saving note...";
        public static readonly string CLOSE_NOTE_TITLE = "Closing...";

        /// <summary>
        /// Why a ParkMessage is sent to the open park detail (its Message), on the channel
        /// Channel.ParkDetailViewModel: a park's schedule or downloads were refreshed, a visit was
        /// recorded, the park was saved or unsaved, a visit asks to show its park. Constant, as the
        /// detail switches on them.
        /// </summary>
        public const string UPDATE_SCHEDULE = "update_schedule";
        public const string CHECK_FOR_VISIT = "check_for_visit";
        public const string IS_SAVED = "is_saved";
        public const string VIEW_PARK = "view_park";
    } // class Constants
} // namespace calsato.Utility
