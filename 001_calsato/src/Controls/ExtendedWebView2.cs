using Plugin.Connectivity;
using calsato.Partials;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Controls
{
    public class ExtendedWebView2 : WebView
    {
        public ExtendedWebView2()
        {
            // Source follows the Html property of the binding context, the same as
            // ExtendedWebView.
            this.SetBinding(SourceProperty, new Binding("Html", source: BindingContext));
        }

        /// <summary>
        /// Script the platform renderer runs after each page load.
        /// </summary>
        public string EvaluateJavaScriptValue { get; set; }
    }
}
