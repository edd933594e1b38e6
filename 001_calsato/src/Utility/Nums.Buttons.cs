using Xamarin.Forms;

namespace calsato.Utility
{
    public static partial class Nums
    {
        /// <summary>
        /// Button row heights: iOS takes the thick one.
        /// </summary>
        public static GridLength ButtonHeightThick = new GridLength(44);
        public static GridLength ButtonHeightThin = new GridLength(36);
    }
}
