// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// There is no maps app here: each request is recorded in DeviceRequests as
    /// "map LATITUDE,LONGITUDE", followed by " [NAME, MODE]" when it has launch options.
    /// </summary>
    public static class Map
    {
        public static Task OpenAsync(Location location)
        {
            if (location == null)
            {
                throw new ArgumentNullException(nameof(location));
            }

            DeviceRequests.Record("map", location.Latitude.ToString("R", CultureInfo.InvariantCulture) + "," + location.Longitude.ToString("R", CultureInfo.InvariantCulture));
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            if (location == null)
            {
                throw new ArgumentNullException(nameof(location));
            }
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            DeviceRequests.Record("map", location.Latitude.ToString("R", CultureInfo.InvariantCulture) + "," + location.Longitude.ToString("R", CultureInfo.InvariantCulture)
                + " [" + options.Name + ", " + options.NavigationMode + "]");
            return Task.CompletedTask;
        }
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }

        public NavigationMode NavigationMode { get; set; } = NavigationMode.None;
    }

    public enum NavigationMode
    {
        None = 0,
        Default = 1,
        Bicycling = 2,
        Driving = 3,
        Transit = 4,
        Walking = 5
    }
}
