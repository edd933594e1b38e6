/*
 * For each new PdfView element, creates a UIWebView, loads the bundled viewer page into it and
 * makes it the native control.
 */
using Foundation;
using System.IO;
using System.Runtime.CompilerServices;
using calsato.Controls;
using calsato.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(PdfView), typeof(PdfViewRenderer))]
namespace calsato.iOS.Renderers
{
    public class PdfViewRenderer : ViewRenderer<PdfView, UIWebView>
    {
        private string TAG => GetType().FullName;

        protected override void OnElementChanged(ElementChangedEventArgs<PdfView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is not null)
            {
                var webView = new UIWebView();

                // The viewer page has to be in the bundle's resource folder under web/. The
                // request is built from that absolute path.
                var path = Path.Combine(NSBundle.MainBundle.ResourcePath, "web/viewer.html");
                var basePath = Path.GetDirectoryName(path);
                var url = new NSUrl("file:///" + path);

                webView.LoadRequest(new NSUrlRequest(url));
                SetNativeControl(webView);
            }
        }
    }
}
