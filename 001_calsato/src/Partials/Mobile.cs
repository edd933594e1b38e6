using Xamarin.Essentials;

namespace calsato.Partials
{
    /// <summary>
    /// Sizes of the device's screen.
    /// </summary>
    public static class Mobile
    {
        /// <summary>
        /// A width in layout units as pixels of the screen (DeviceDisplay.MainDisplayInfo.Width),
        /// e.g. 200 on a screen of density 3 gives 600.
        /// </summary>
        public static double Width(double units)
        {
            return units * DeviceDisplay.MainDisplayInfo.Density;
        }
    }
}
