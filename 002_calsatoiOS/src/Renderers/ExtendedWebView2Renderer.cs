using Foundation;
using System;
using UIKit;
using calsato.iOS.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using WebKit;
using calsato.DS;

[assembly: ExportRenderer(typeof(calsato.Controls.ExtendedWebView2), typeof(ExtendedWebView2Renderer))]
namespace calsato.iOS.Renderers
{
    /// <summary>
    /// Same link policy as ExtendedWebViewRenderer, but with no PDF handler.
    /// </summary>
    public class ExtendedWebView2Renderer : WkWebViewRenderer
    {
        private string TAG => GetType().FullName;

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            // BarSize
            // -----------------------------------------------------------------
            this.Log().Debug("(+) {0}.OnElementChanged # BarSize= [{1}]", this.GetType().FullName, DisplayMetrics.BlockSize);

            base.OnElementChanged(e);

            // A new delegate is set on every element change, including when the element is
            // removed.
            NavigationDelegate = new ExtendedWKWebView2Delegate(this);
        }
    }

    internal class ExtendedWKWebView2Delegate : WKNavigationDelegate
    {
        private ExtendedWebView2Renderer webViewRenderer;
        private string TAG => GetType().FullName;

        public ExtendedWKWebView2Delegate(ExtendedWebView2Renderer _webViewRenderer)
        {
            this.Log().Debug("(+) {0}.Constructor", this.GetType().FullName);
            webViewRenderer = _webViewRenderer;
        }

        public async override void DidFinishNavigation(WKWebView webView, WKNavigation navigation)
        {
            this.Log().Debug("(+) {0}.DidFinishNavigation", this.GetType().FullName);

            // formsWebView is null for other element types, which would throw on the next line.
            var formsWebView = webViewRenderer.Element as calsato.Controls.ExtendedWebView2;
            var resultEvaluateJavaScript = await webView.EvaluateJavaScriptAsync(formsWebView.EvaluateJavaScriptValue);
        }

        public override void DecidePolicy(WKWebView webView, WKNavigationAction navigationAction, Action<WKNavigationActionPolicy> decisionHandler)
        {
            this.Log().Debug("(+) {0}.DecidePolicy", this.GetType().FullName);
            var extendedWebView = webViewRenderer.Element as calsato.Controls.ExtendedWebView2;
            // Only user-tapped links are checked; other navigation types always load in place.
            if (navigationAction.NavigationType == WKNavigationType.LinkActivated)
            {
                if (Uri.TryCreate(navigationAction.Request.Url.AbsoluteString, UriKind.Absolute, out var uri) && !uri.Host.ToLower().EndsWith("calsato.example"))
                {
                    // Cancel the navigation and use the Browser.
                    decisionHandler(WKNavigationActionPolicy.Cancel);
                    // Passes the URI string form, unlike the other delegate, which passes
                    // AbsoluteUri.
                    DependencyService.Get<IAppActions>()?.OpenBrowser(uri.ToString());
                }
                else
                {
                    decisionHandler(WKNavigationActionPolicy.Allow);
                }
            }
            else
            {
                decisionHandler(WKNavigationActionPolicy.Allow);
            }
        }
    }
}
