/*
 * Redirects web links in an attached WebView. Each http or https navigation is cancelled and
 * reloaded under a scheme named after the lowercased assembly title, with host calsato. The
 * handler is hooked in OnAttachedTo and unhooked in OnDetachingFrom.
 */
using System.Diagnostics;
using System.Reflection;
using Xamarin.Forms;

namespace calsato.Behaviors
{
    public class WebViewBrowserLinkBehavior : Behaviors.Base.BindableBehavior<WebView>
    {
        protected override void OnAttachedTo(WebView webView)
        {
            base.OnAttachedTo(webView);

            webView.Navigating += WebViewOnNavigating;
        }

        protected override void OnDetachingFrom(WebView webView)
        {
            base.OnDetachingFrom(webView);

            webView.Navigating -= WebViewOnNavigating;
        }

        private void WebViewOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            var webView = sender as WebView;

            Debug.WriteLine("WebView navigating to " + e.Url);
            var uri = new System.Uri(e.Url);
            if (uri.Scheme == "http" || uri.Scheme == "https")
            {
                var assembly = (typeof(WebViewBrowserLinkBehavior)).GetTypeInfo().Assembly;
                var scheme = assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title.ToLower();
                var path = e.Url.Substring(uri.Scheme.Length + 3);   // remove http(s)://
                var url = scheme + "://calsato/" + path;
                Debug.WriteLine("Redirect to " + url);
                webView.Source = url;
                // Cancelling stops the original load. The new Source raises Navigating again, but
                // its scheme is not http(s), so it passes through.
                e.Cancel = true;
            }
        }
    }
}
