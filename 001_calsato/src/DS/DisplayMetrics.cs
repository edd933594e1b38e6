using Xamarin.Essentials;

namespace calsato.DS
{
    /// <summary>
    /// Screen-relative sizes for platform renderers. A menu font is MenuFontSizeNav percent of
    /// BlockSize, times MenuFontAdjustRatio: 3 / 100 * 1 * 375 = 11.25 on a 375-point-wide screen.
    /// </summary>
    public static class DisplayMetrics
    {
        /// <summary>
        /// Font size of the navigation tab titles, in percent of BlockSize.
        /// </summary>
        public static int MenuFontSizeNav { get; set; } = 3;

        public static double MenuFontAdjustRatio { get; set; } = 1.0;

        /// <summary>
        /// The main display's width in device-independent units.
        /// </summary>
        public static double BlockSize => DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
    }
}
