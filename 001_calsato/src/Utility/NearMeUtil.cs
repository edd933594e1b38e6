using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Maps;
using System;
using Xamarin.Essentials;
using calsato.Data.Common;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using calsato.Data.Utility;

namespace calsato.Utility
{
    /// <summary>
    /// Near-me helpers. The location comes from the device, or from one of the fixed test spots
    /// when Constants.LocationTesting is set.
    /// </summary>
    public static class NearMeUtil
    {
        public static string TAG = "NearMeUtil ";

        // the following set location if testing to true
        static readonly double[] testLocation1 = new double[] { 29.550063, -98.529024 }; // San Antonio/Government Canyon State Natural Area (SA)/ Hill Country State Natural Area (HC) park
        static readonly double[] testLocation2 = new double[] { 25.860832, -99.208197 }; // Fort Ringgold / Falcon State Park
        static readonly double[] testLocation3 = new double[] { 26.0, -98.0 }; // Redstart / Rio Grande State Park (starting point)
        public static readonly double[] nullLocation = null;
        /// <summary>
        /// Test location 1 as a position; DistanceTo measures from the device's position.
        /// </summary>
        private static readonly Position basePosition = new Position(testLocation1[0], testLocation1[1]);  // sets starting position for calculating distance

        /// <summary>
        /// Only 2 and 3 pick the other spots; any other value, including 0 or a negative, falls
        /// back to test location 1.
        /// </summary>
        public static double[] GetTestLocation(int location)
        {
            switch (location)
            {
                case 2: return testLocation2;
                case 3: return testLocation3;
                default: return testLocation1;
            }
        }

        // settings for location
        private static bool _locationEnabled; // change the settings to not display near park, switch to false for show near me
        private static double NearMeDistance => ConfigurationManager.CurrentConfig.max_kms / 1.609344; // in miles

        /// <summary>
        /// Returns {latitude, longitude}, or null when no fix is obtained. Every failure path shows
        /// a toast first, so callers only need the null check.
        /// </summary>
        public static async Task<double[]> GetUserLocation()
        {
            if (Constants.LocationTesting)
            {
                return GetTestLocation(Constants.LocationTestValue);
            }
            try
            {
                // Medium accuracy with a 30 second timeout; a timeout lands in one of the catch
                // blocks below.
                var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(30));
                var location = await Geolocation.GetLocationAsync(request);
                if (location != null)
                {
                    return new double[] { location.Latitude, location.Longitude };
                }
                else
                {
                    // in the event that location is blank tell user
                    Logger.Debug(TAG+ "GetUserLocation location: null - ");
                    AppResource.Location_Unable_Determine.Toast();
                }
            }
            catch (FeatureNotSupportedException)
            {
                // the event that device is not support for location 
                Logger.Error(TAG + "GetUserLocation: Location Unavailable");
                AppResource.Location_Not_Available.Toast();
            }
            catch (FeatureNotEnabledException)
            {
                // in the event that location service is not enabled on device
                Logger.Error(TAG + "GetUserLocation: Location Unavailable");
                AppResource.Location_Not_Available.Toast();
            }
            catch (PermissionException)
            {
                // the event that app is not authorized to use location service
                Logger.Error(TAG + "GetUserLocation: Permission Exception");
                AppResource.Location_Permission_Not_Authorized.Toast();
            }
            catch (Exception)
            {
                // general catch all error
                // at the end of the day. Just tell user most of the time its user permission issue
                Logger.Error(TAG + "GetUserLocation: general catch all");
                AppResource.Location_Unable_Determine.Toast();
            }
            // Null is the only failure signal; callers test for it rather than catching
            // exceptions.
            return nullLocation;
        }

        // get users distance away from park
        public static async Task<Position> GetPositionFromLocation()
        {
            // Unlike GetUserLocation, this method catches nothing, so geolocation exceptions
            // reach the caller. No fix gives (0, 0), which this file takes as no location.
            if (Constants.LocationTesting)
            {
                double[] test = GetTestLocation(Constants.LocationTestValue);
                return new Position(test[0], test[1]);
            }
            var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(30));
            var location = await Geolocation.GetLocationAsync(request);
            return location == null ? new Position() : new Position(location.Latitude, location.Longitude);
        }

        /// <summary>
        /// The list is scanned in order and the scan stops at the first value above
        /// NEAR_MY_PARK_ID, so it relies on the list being sorted ascending. A null or empty list
        /// gives false.
        /// </summary>
        static bool isEnabled()
        {
            if (Constants.MAP_DoesParkBeingNearByCheckNecessary)
            {
                double[] d = Settings.ParkNearMetersList ?? Array.Empty<double>();
                foreach (var a in d)
                {
                    if (a == Constants.NEAR_MY_PARK_ID)
                    {
                        return true;
                    }
                    else if (a > Constants.NEAR_MY_PARK_ID)
                    {
                        return false;
                    }
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Order matters: the feature check comes first, then the user's show-near-me switch, then
        /// a fresh location. The location is still fetched when the switch is off, and the method
        /// returns whatever _locationEnabled holds at the end.
        /// </summary>
        public static async Task<bool> GetPositionFromLocationEnabled()
        {
            if (!isEnabled())
            {
                _locationEnabled = false;
                return false;
            }
            _locationEnabled = true;
            object search_value = Settings.ShowParksNearMeKey;
            if (search_value.Equals(Constants.SHOW_PARKS_NEAR_ME_FASLE))
            {
                _locationEnabled = false;
            }

            double[] dLocation = await GetUserLocation();
            // if location is not able to be obtained disable the settings
            if (dLocation == null || (dLocation[0] == 0 && dLocation[1] == 0))
            {
                Logger.Debug(TAG + "GetLocationEnabled: null location");
                _locationEnabled = false;
            }
            else
            {
                // the fix is where the parks near me are measured from
                Settings.MyPosition = new Position(dLocation[0], dLocation[1]);
            }
            return _locationEnabled;
        }

        // get users distance away from park
        public static double DistanceTo(Parks park)
        {
            Position yourLocation = Settings.MyPosition;
            Position parkPosition = new Position(park.Latitude.Value, park.Longitude.Value);
            return Xamarin.Essentials.Location.CalculateDistance(yourLocation.Latitude, yourLocation.Longitude, parkPosition.Latitude, parkPosition.Longitude, DistanceUnits.Miles);
        }
        // used for calculating the distance from park to user
        public static async Task<double[]> showParksNearMe()
        {
            if (Settings.AllParks == null)
            {
                return new double[] { 0, 100 };
            }
            if (!await GetPositionFromLocationEnabled())
            {
                return new double[] { 0, 100 };
            }
            int park_count = 0;
            double nearestDistance = 0;
            List<string> ParkLocations = await DBHelper.GetParkLocations();
            // iterate over each location looking for an close parks.
            foreach (string location in ParkLocations)
            {
                double calcDist;
                calcDist = location_park_distance(location);
                // Zero means the location could not be resolved to a park, so it is skipped; a
                // park lying exactly on the base position is skipped too.
                if (calcDist != 0)
                {
                    if (calcDist < NearMeDistance)
                    {
                        // add 2 to park_count
                        park_count += 2;

                        // nearestDistance 0 means nothing has been found yet, so the first match
                        // always sets it.
                        if (nearestDistance == 0 || calcDist < nearestDistance)
                        {
                            nearestDistance = calcDist;
                        }
                    }
                    else if (calcDist < 2 * NearMeDistance)
                    {
                        // add 1 to park_count
                        park_count += 1;

                        if (nearestDistance== 0 || calcDist < nearestDistance)
                        {
                            nearestDistance = calcDist;
                        }
                    }
                }

            }
            return new double[] { park_count, nearestDistance };
        }

        /// <summary>
        /// Returns 0 when the location row is missing or has an empty ParkId; callers treat 0 as
        /// "skip". A ParkId absent from AllParks throws here.
        /// </summary>
        static double location_park_distance(string location)
        {
            CLocation cloc = DBHelper.GetLocation(location);
            if (cloc == null || cloc.ParkId.Equals(""))
            {
                return 0;
            }
            return DistanceTo(Settings.AllParks[cloc.ParkId]);

        }

        /// <summary>
        /// Returns an empty list when near-me is unavailable. Park ids are deduplicated, nearest
        /// first, and ids not present in AllParks are dropped.
        /// </summary>
        public static async Task<List<Parks>> GetParksNearMe()
        {
            Logger.Debug(TAG + "GetParksNearMe: BEGIN");
            List<Parks> parks = new List<Parks>();

            // If we don't have the user's current position, then return i.e. nearMe methodology cannot proceed
            if (!await GetPositionFromLocationEnabled())
            {
                Logger.Debug(TAG + "GetParkssNearMe: No Position");
                return parks;
            }

            // iterate over all the locations and compile a list of all parks near us based upon each park id
            List<string> parkIds = new List<string>();

            var parkLocations = await DBHelper.GetParkLocationsList();
            // Settings.MyPosition is the fix fetched during the enabled check.
            var userCoordinates = new double[] { Settings.MyPosition.Latitude,  Settings.MyPosition.Longitude };

            // nearest first, so the park ids come out nearest first
            foreach (var parkLocation in parkLocations.OrderBy(l => Xamarin.Essentials.Location.CalculateDistance(l.Latitude, l.Longitude, userCoordinates[0], userCoordinates[1], DistanceUnits.Miles)))
            {
                var coordinateDistance = Xamarin.Essentials.Location.CalculateDistance(parkLocation.Latitude, parkLocation.Longitude, userCoordinates[0], userCoordinates[1], DistanceUnits.Miles);
                if (coordinateDistance < NearMeDistance)
                {
                    if (!parkIds.Contains(parkLocation.ParkId))
                    {
                        parkIds.Add(parkLocation.ParkId);
                    }
                }
            }


            // Using the compiled list of locations found, look up the superset of all parks those have a location
            // near us
            foreach (string parkId in parkIds)
            {
                if (Settings.AllParks.ContainsKey(parkId))
                {
                    parks.Add(Settings.AllParks[parkId]);
                }
            }

            Logger.Debug(TAG + "GetParksNearMe: END");
            return parks;
        }
    }
}
