/*
 * Registered for every Forms WebView. OnElementChanged only calls base, so these views render just
 * as the stock WkWebViewRenderer draws them.
 */
using calsato.iOS.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(WebView), typeof(TransparentWebViewRenderer))]

namespace calsato.iOS.Renderers
{
    public class TransparentWebViewRenderer : WkWebViewRenderer
    {
        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);
        }
    }
}
