/*
 * MapKit annotation view that stores a park name through a write-only property.
 */
using MapKit;
using Foundation;
using UIKit;


namespace calsato.iOS.Renderers
{
    public class CalsatoMKAnnotationView : MKAnnotationView
    {
        private string parkName;

        public string ParkName { set { parkName = value; } }
    }
}
