// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// There is no maps app here: each request is recorded in DeviceRequests as
    /// "map LATITUDE,LONGITUDE".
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
    }
}
