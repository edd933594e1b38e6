using Xamarin.Essentials;

namespace calsato
{
    /// <summary>
    /// Settings the pages read from the device's preferences.
    /// </summary>
    public static partial class LocalSettings
    {
        /// <summary>
        /// The user's choice on data collection (analytics): "on", another value for off, or empty
        /// when never chosen.
        /// </summary>
        public static string DataCollectionSetting
        {
            get { return Preferences.Get(nameof(DataCollectionSetting), string.Empty); }
            set { Preferences.Set(nameof(DataCollectionSetting), value); }
        }
    }
}
