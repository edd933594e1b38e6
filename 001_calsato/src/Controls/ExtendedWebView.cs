using calsato.Partials;
using Xamarin.Forms;

namespace calsato.Controls
{
    public class ExtendedWebView : WebView
    {
        public ExtendedWebView()
        {
            // Source follows the Html property of the binding context.
            this.SetBinding(SourceProperty, new Binding("Html", source: BindingContext));
        }
    }
}
