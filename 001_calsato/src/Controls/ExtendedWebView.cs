using System;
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

        /// <summary>
        /// Script the platform renderer runs after each page load.
        /// </summary>
        public string EvaluateJavaScriptValue { get; set; }

        /// <summary>
        /// Raised by SaveAsPdf with the file name; the platform renderer saves the page under it.
        /// </summary>
        public event EventHandler<string> OnSaveAsPdf;

        public void SaveAsPdf(string fileName) => OnSaveAsPdf?.Invoke(this, fileName);
    }
}
