/*
 * A WebView whose background is made transparent on construction.
 */
using Xamarin.Forms;

namespace calsato.Controls
{
    public class TransparentWebView : WebView
    {
        public TransparentWebView()
        {
            BackgroundColor = Color.Transparent;
        }
    }
}
