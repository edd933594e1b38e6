// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The position comes from CALSATO_LOCATION as "latitude,longitude" in degrees, for example
    /// "30.2672,-97.7431", read on every call. Without it there is no fix and the result is null.
    /// As on a device, a location permission that is not granted throws PermissionException.
    /// </summary>
    public static class Geolocation
    {
        public static async Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>().ConfigureAwait(false);
            if (status != PermissionStatus.Granted)
            {
                throw new PermissionException("LocationWhenInUse permission was not granted: " + status);
            }

            var setting = Environment.GetEnvironmentVariable("CALSATO_LOCATION");
            if (string.IsNullOrWhiteSpace(setting))
            {
                return null;
            }

            var parts = setting.Split(',');
            double latitude;
            double longitude;
            if (parts.Length != 2
                || !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
                || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out longitude)
                || latitude < -90 || latitude > 90 || longitude < -180 || longitude > 180)
            {
                throw new FormatException("CALSATO_LOCATION must be \"latitude,longitude\" in degrees, not \"" + setting + "\".");
            }
            return new Location(latitude, longitude);
        }
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public TimeSpan Timeout { get; set; }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    public enum GeolocationAccuracy
    {
        Default = 0,
        Lowest = 1,
        Low = 2,
        Medium = 3,
        High = 4,
        Best = 5
    }
}
