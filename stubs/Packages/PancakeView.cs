// Stand-in for Xamarin.Forms.PancakeView (not served here): only the members calsato calls; the
// card is a ContentView that keeps its border colour, drawn by nothing.
using Xamarin.Forms;

namespace Xamarin.Forms.PancakeView
{
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(PancakeView), default(Color));

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
