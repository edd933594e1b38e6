using Foundation;
using System;
using UIKit;
using calsato.iOS.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using WebKit;
using calsato.DS;

[assembly: ExportRenderer(typeof(calsato.Controls.ExtendedWebView), typeof(ExtendedWebViewRenderer))]
namespace calsato.iOS.Renderers
{
    public partial class ExtendedWebViewRenderer : WkWebViewRenderer
    {
        private string TAG => GetType().FullName;

        /// <summary>
        /// Moves the save-as-PDF handler from the old element to the new one so a recycled renderer
        /// never keeps two subscriptions.
        /// </summary>
        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            // BlockSize
            // -----------------------------------------------------------------
            this.Log().Debug("(+) {0}.OnElementChanged # BarSize= [{1}]", this.GetType().FullName, DisplayMetrics.BlockSize);

            var oldView = e.OldElement as calsato.Controls.ExtendedWebView;
            if (oldView is not null)
            {
                oldView.OnSaveAsPdf -= SaveAsPdf;
            }

            var newView = e.NewElement as calsato.Controls.ExtendedWebView;
            if (newView is not null)
            {
                // Wraps the default navigation delegate, so link handling and post-load script
                // run here and Forms still raises Navigating and Navigated.
                NavigationDelegate = new ExtendedWKWebViewDelegate(this);
                newView.OnSaveAsPdf += SaveAsPdf;
            }
            this.Log().Debug("(-) {0}.OnElementChanged", this.GetType().FullName);
        }
    }

    /// <summary>
    /// Sends outside links to the system browser and runs the element's script after each page
    /// load; everything else goes on to the Forms delegate it replaces.
    /// </summary>
    internal class ExtendedWKWebViewDelegate : WKNavigationDelegate
    {
        private ExtendedWebViewRenderer webViewRenderer;
        /// <summary>
        /// The renderer's delegate before this one (Forms' own): it raises the element's
        /// Navigating and Navigated events.
        /// </summary>
        private readonly WKNavigationDelegate formsDelegate;
        private string TAG => GetType().FullName;

        public ExtendedWKWebViewDelegate(ExtendedWebViewRenderer _webViewRenderer)
        {
            webViewRenderer = _webViewRenderer;
            formsDelegate = _webViewRenderer.NavigationDelegate as WKNavigationDelegate;
        }

        public override void DidStartProvisionalNavigation(WKWebView webView, WKNavigation navigation)
        {
            formsDelegate?.DidStartProvisionalNavigation(webView, navigation);
        }

        public override void DidFailNavigation(WKWebView webView, WKNavigation navigation, NSError error)
        {
            formsDelegate?.DidFailNavigation(webView, navigation, error);
        }

        public override void DidFailProvisionalNavigation(WKWebView webView, WKNavigation navigation, NSError error)
        {
            formsDelegate?.DidFailProvisionalNavigation(webView, navigation, error);
        }

        /// <summary>
        /// async void: a failure in the script evaluation is caught and logged here, as WebKit does not observe it.
        /// </summary>
        public async override void DidFinishNavigation(WKWebView webView, WKNavigation navigation)
        {
            this.Log().Debug("(+) {0}.DidFinishNavigation", this.GetType().FullName);
            formsDelegate?.DidFinishNavigation(webView, navigation);

            var formsWebView = webViewRenderer.Element as calsato.Controls.ExtendedWebView;
            // Nothing to run without a script.
            if (string.IsNullOrEmpty(formsWebView?.EvaluateJavaScriptValue))
                return;
            try
            {
                var resultEvaluateJavaScript = await webView.EvaluateJavaScriptAsync(formsWebView.EvaluateJavaScriptValue);
                if (resultEvaluateJavaScript is not null)
                    this.Log().Debug("(=) {0}.DidFinishNavigation # EvaluateJavaScriptAsync - [{1}]", this.GetType().FullName, resultEvaluateJavaScript);
            }
            catch (Exception ex)
            {
                this.Log().Error("(!) {0}.DidFinishNavigation # EvaluateJavaScriptAsync {1}", this.GetType().FullName, ex);
            }
        }

        public override void DecidePolicy(WKWebView webView, WKNavigationAction navigationAction, Action<WKNavigationActionPolicy> decisionHandler)
        {
            this.Log().Debug("(+) {0}.DecidePolicy", this.GetType().FullName);
            // Only user-tapped links are checked; redirects, form posts and script navigation
            // always load in place.
            if (navigationAction.NavigationType == WKNavigationType.LinkActivated)
            {
                // Any host ending in calsato.example stays in-app, including subdomains;
                // unparsable URLs also stay in-app.
                if (Uri.TryCreate(navigationAction.Request.Url.AbsoluteString, UriKind.Absolute, out var uri) && !uri.Host.ToLower().EndsWith("calsato.example"))
                {
                    // Cancel the navigation and use the Browser.
                    decisionHandler(WKNavigationActionPolicy.Cancel);
                    DependencyService.Get<IAppActions>()?.OpenBrowser(uri.AbsoluteUri);
                }
                else
                {
                    Allow(webView, navigationAction, decisionHandler);
                }
            }
            else
            {
                Allow(webView, navigationAction, decisionHandler);
            }
        }

        /// <summary>
        /// Lets Forms decide (it raises Navigating, whose handlers may cancel); allows when there
        /// is no Forms delegate.
        /// </summary>
        private void Allow(WKWebView webView, WKNavigationAction navigationAction, Action<WKNavigationActionPolicy> decisionHandler)
        {
            if (formsDelegate is null)
                decisionHandler(WKNavigationActionPolicy.Allow);
            else
                formsDelegate.DecidePolicy(webView, navigationAction, decisionHandler);
        }
    }
}
