using Xamarin.Essentials;

namespace calsato.Data.Common
{
    /// <summary>
    /// Where the parks web API lives. The base URL is a setting (preference API_BASE_URL), read
    /// once at start by EnterpriseHelpers.EnterpriseInitialize.
    /// </summary>
    public static class Config
    {
        public static readonly string API_BASE_URL = "API_BASE_URL";
        public static readonly string DEFAULT_BASE_URL = "https://api.parksdept.example/";

        public static string BaseUrl { get; set; } = DEFAULT_BASE_URL;

        /// <summary>
        /// The parks list path; a 304 on it keeps the cached list.
        /// </summary>
        public static string ParksSyncUrl => "parks/".ToApiUrl();

        public static void Load()
        {
            BaseUrl = Preferences.Get(API_BASE_URL, DEFAULT_BASE_URL).TrimEnd('/') + "/";
        }

        /// <summary>
        /// An API path as a full URL on the configured base.
        /// </summary>
        public static string ToApiUrl(this string path)
        {
            return BaseUrl + path;
        }
    }
}
