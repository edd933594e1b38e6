using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms.Maps;
using calsato.Data.Models;

namespace calsato.Utility
{
    /// <summary>
    /// The app's settings (kept in the preferences) and its park index (the local parks table).
    /// </summary>
    public static partial class Settings
    {
        private static Dictionary<string, Parks> allParks;

        /// <summary>
        /// The parks by id: the index a park sync built, else the parks table as it is now.
        /// </summary>
        public static Dictionary<string, Parks> AllParks
        {
            get => allParks ?? App.Connection.Table<Parks>().ToDictionary(p => p.Id);
            set => allParks = value;
        }

        /// <summary>
        /// The device's location of the last near-me search.
        /// </summary>
        public static Position MyPosition { get; set; }

        /// <summary>
        /// The near-me ids switched on, in ascending order; none by default.
        /// </summary>
        public static double[] ParkNearMetersList => Preferences.Get(nameof(ParkNearMetersList), "")
            .Split(',').Where(s => s.Length > 0).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();

        /// <summary>
        /// "true" or Constants.SHOW_PARKS_NEAR_ME_FASLE.
        /// </summary>
        public static object ShowParksNearMeKey => Preferences.Get(nameof(ShowParksNearMeKey), "true");
    }
}
