using calsato.Controls;
using calsato.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(CalsatoNavigationPage), typeof(CalsatoNavRenderer))]
[assembly: ExportRenderer(typeof(NavigationPage), typeof(CalsatoNavRenderer))]

namespace calsato.iOS.Renderers
{
    /// <summary>
    /// Registered for both NavigationPage and CalsatoNavigationPage, so every navigation bar is
    /// opaque.
    /// </summary>
    public class CalsatoNavRenderer : NavigationRenderer
    {
        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            // NavigationBarTranslucent
            // -----------------------------------------------------------------
            NavigationBar.Translucent = false; // true for end of page over scroll, false for beginning of page over scroll (tab header)
        }
    }
}
