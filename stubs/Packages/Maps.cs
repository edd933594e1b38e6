// Stand-in for Xamarin.Forms.Maps (not served here): the map is a plain View that keeps its pins
// and its visible region; nothing is drawn. The platform (the host) raises a pin's info-window
// click as MapKit's callout tap does.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = Math.Min(Math.Max(latitude, -90.0), 90.0);
            Longitude = Math.Min(Math.Max(longitude, -180.0), 180.0);
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public struct Distance
    {
        const double MetersPerMile = 1609.344;

        public Distance(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }

        public double Miles => Meters / MetersPerMile;

        public double Kilometers => Meters / 1000.0;

        public static Distance FromMiles(double miles) => new Distance(miles * MetersPerMile);

        public static Distance FromKilometers(double kilometers) => new Distance(kilometers * 1000.0);
    }

    public sealed class MapSpan
    {
        const double EarthRadiusKm = 6371.0;

        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = Math.Min(Math.Max(latitudeDegrees, 8.99322e-5), 90.0);
            LongitudeDegrees = Math.Min(Math.Max(longitudeDegrees, 8.99322e-5), 180.0);
        }

        public Position Center { get; }

        public double LatitudeDegrees { get; }

        public double LongitudeDegrees { get; }

        public Distance Radius => Distance.FromKilometers(LatitudeDegrees / 2 * Math.PI / 180.0 * EarthRadiusKm);

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            var degrees = 2 * radius.Kilometers / EarthRadiusKm * 180.0 / Math.PI;
            return new MapSpan(center, degrees, degrees);
        }
    }

    public class Pin : Element
    {
        public string Label { get; set; }

        public string Address { get; set; }

        public Position Position { get; set; }

        public event EventHandler<PinClickedEventArgs> InfoWindowClicked;

        /// <summary>
        /// Called by the platform when the pin's callout is tapped. True when a handler marked
        /// the tap handled (the callout then stays open).
        /// </summary>
        public bool SendInfoWindowClick()
        {
            var args = new PinClickedEventArgs();
            InfoWindowClicked?.Invoke(this, args);
            return args.HideInfoWindow == false;
        }
    }

    public class PinClickedEventArgs : EventArgs
    {
        public bool HideInfoWindow { get; set; }
    }

    public class Map : View
    {
        public Map()
        {
        }

        public Map(MapSpan region)
        {
            MoveToRegion(region);
        }

        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan ?? throw new ArgumentNullException(nameof(mapSpan));
            OnPropertyChanged(nameof(VisibleRegion));
        }
    }
}
