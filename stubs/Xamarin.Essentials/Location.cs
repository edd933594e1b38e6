// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;

namespace Xamarin.Essentials
{
    public class Location
    {
        const double MeanEarthRadiusInKilometers = 6371.0;
        const double MilesPerKilometer = 0.621371192237334;
        const double RadiansPerDegree = Math.PI / 180.0;

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>
        /// Great-circle distance by the haversine formula on a sphere of the Earth's mean radius,
        /// computed in the same order as the real one so the results agree to the last bit.
        /// </summary>
        public static double CalculateDistance(double latitudeStart, double longitudeStart, double latitudeEnd, double longitudeEnd, DistanceUnits units)
        {
            double kilometers = 0;
            if (latitudeStart != latitudeEnd || longitudeStart != longitudeEnd)
            {
                var dLat = (latitudeEnd - latitudeStart) * RadiansPerDegree;
                var dLon = (longitudeEnd - longitudeStart) * RadiansPerDegree;
                var halfChord = (Math.Sin(dLat / 2) * Math.Sin(dLat / 2))
                                + (Math.Sin(dLon / 2) * Math.Sin(dLon / 2) * Math.Cos(latitudeStart * RadiansPerDegree) * Math.Cos(latitudeEnd * RadiansPerDegree));
                var angle = 2 * Math.Asin(Math.Sqrt(halfChord));
                kilometers = MeanEarthRadiusInKilometers * angle;
            }

            switch (units)
            {
                case DistanceUnits.Kilometers:
                    return kilometers;
                case DistanceUnits.Miles:
                    return kilometers * MilesPerKilometer;
                default:
                    throw new ArgumentOutOfRangeException(nameof(units), "Invalid unit type.");
            }
        }
    }

    public enum DistanceUnits
    {
        Kilometers = 0,
        Miles = 1
    }
}
