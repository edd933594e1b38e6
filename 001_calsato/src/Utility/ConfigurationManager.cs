using Xamarin.Essentials;

namespace calsato.Utility
{
    /// <summary>
    /// The park list's and map's settings, kept in the preferences.
    /// </summary>
    public static class ConfigurationManager
    {
        public static Config CurrentConfig { get; } = new Config();

        public class Config
        {
            /// <summary>
            /// True while the shown list is narrowed.
            /// </summary>
            public bool filtered_list
            {
                get => Preferences.Get(nameof(filtered_list), false);
                set => Preferences.Set(nameof(filtered_list), value);
            }

            /// <summary>
            /// True while only the parks near the device are shown.
            /// </summary>
            public bool near_me
            {
                get => Preferences.Get(nameof(near_me), false);
                set => Preferences.Set(nameof(near_me), value);
            }

            /// <summary>
            /// How far from the device a park counts as near, in kilometres.
            /// </summary>
            public double max_kms
            {
                get => Preferences.Get(nameof(max_kms), 80.0);
                set => Preferences.Set(nameof(max_kms), value);
            }

            /// <summary>
            /// The device's location of the last near-me search, as "latitude,longitude".
            /// </summary>
            public string near_me_coords
            {
                get => Preferences.Get(nameof(near_me_coords), null);
                set => Preferences.Set(nameof(near_me_coords), value);
            }
        }
    }
}
