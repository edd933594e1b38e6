/*
 * Renders ExtendedWebView2 with a WKWebView whose navigation delegate wraps the Forms one. The
 * wrapper forwards start, failure and finish to the Forms delegate. After each finished load it
 * runs the element's EvaluateJavaScriptValue. When the user taps a link to a host outside
 * calsato.example, it cancels the navigation and opens the link through IAppActions. Other
 * navigations go to the Forms delegate, or are simply allowed when there is none.
 */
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
    public class ExtendedWebView2Renderer : WkWebViewRenderer
    {
        private string TAG => GetType().FullName;

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            // BarSize
            // -----------------------------------------------------------------
            this.Log().Debug("(+) {0}.OnElementChanged # BarSize= [{1}]", this.GetType().FullName, DisplayMetrics.BlockSize);

            // base must run before the new delegate is built, because the delegate's constructor
            // captures the NavigationDelegate that is in place at that moment.
            base.OnElementChanged(e);

            // A new delegate is set for each new element, never when the element is removed.
            // It wraps the one before it, so Forms still raises Navigating and Navigated.
            if (e.NewElement is not null)
                NavigationDelegate = new ExtendedWKWebView2Delegate(this);
        }
    }

    internal class ExtendedWKWebView2Delegate : WKNavigationDelegate
    {
        /// <summary>
        /// Read when each load finishes, so any change to the element's script applies from the
        /// next load.
        /// </summary>
        private ExtendedWebView2Renderer webViewRenderer;
        /// <summary>
        /// The renderer's delegate before this one (Forms' own at first): it raises the element's
        /// Navigating and Navigated events.
        /// </summary>
        private readonly WKNavigationDelegate formsDelegate;
        private string TAG => GetType().FullName;

        public ExtendedWKWebView2Delegate(ExtendedWebView2Renderer _webViewRenderer)
        {
            this.Log().Debug("(+) {0}.Constructor", this.GetType().FullName);
            webViewRenderer = _webViewRenderer;
            // Captured once. When NavigationDelegate is not a WKNavigationDelegate, the cast gives
            // null and the callbacks below do only their own part.
            formsDelegate = _webViewRenderer.NavigationDelegate as WKNavigationDelegate;
        }

        public override void DidStartProvisionalNavigation(WKWebView webView, WKNavigation navigation)
        {
            // A pure pass-through. With no Forms delegate, this and the two failure callbacks do
            // nothing.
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

        public async override void DidFinishNavigation(WKWebView webView, WKNavigation navigation)
        {
            this.Log().Debug("(+) {0}.DidFinishNavigation", this.GetType().FullName);
            // Forms handles the finish first, and only then does the script run.
            formsDelegate?.DidFinishNavigation(webView, navigation);

            var formsWebView = webViewRenderer.Element as calsato.Controls.ExtendedWebView2;
            // Nothing to run without a script.
            if (string.IsNullOrEmpty(formsWebView?.EvaluateJavaScriptValue))
                return;
            try
            {
                // Runs after every finished navigation. The result is discarded, and a failure is
                // logged rather than thrown.
                await webView.EvaluateJavaScriptAsync(formsWebView.EvaluateJavaScriptValue);
            }
            catch (Exception ex)
            {
                this.Log().Error("(!) {0}.DidFinishNavigation # EvaluateJavaScriptAsync {1}", this.GetType().FullName, ex);
            }
        }

        public override void DecidePolicy(WKWebView webView, WKNavigationAction navigationAction, Action<WKNavigationActionPolicy> decisionHandler)
        {
            this.Log().Debug("(+) {0}.DecidePolicy", this.GetType().FullName);
            if (navigationAction.NavigationType == WKNavigationType.LinkActivated)
            {
                if (Uri.TryCreate(navigationAction.Request.Url.AbsoluteString, UriKind.Absolute, out var uri) && !uri.Host.ToLower().EndsWith("calsato.example"))
                {
                    // Cancel the navigation and use the Browser.
                    decisionHandler(WKNavigationActionPolicy.Cancel);
                    // Forms never sees this navigation, so no Navigating event is raised for it.
                    DependencyService.Get<IAppActions>()?.OpenBrowser(uri.ToString());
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
