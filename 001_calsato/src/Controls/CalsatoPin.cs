using System;

using Xamarin.Forms.Maps;

namespace calsato.Controls
{
    /// <summary>
    /// Map pin with park name, closed flag and a numeric state. InvokeInfoWindow passes null and
    /// does nothing without subscribers.
    /// </summary>
    public class CalsatoPin : Pin
    {

        string TAG { get; } = "CalsatoPin";

        string parkName = null;
        bool isClosed = false;
        int state = 0;

        public string ParkName
        {
            get { return parkName; }
            set { parkName = value; }
        }

        public bool IsClosed
        {
            get { return isClosed; }
            set { isClosed = value; }
        }

        public int State
        {
            get { return state; }
            set { state = value; }
        }

        //Action triggered when Window is clicked
        public event Action<object> CalsatoInfoWindowClicked;

        //method to invoke the action manually
        public void InvokeInfoWindow()
        => CalsatoInfoWindowClicked?.Invoke(null);
    }
}
