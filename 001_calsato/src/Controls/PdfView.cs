using Xamarin.Forms;

namespace calsato.Controls
{
    public class PdfView : WebView
    {
        public string Uri { 
            // The address is appended, encoded, to the Google Docs viewer URL, so the PDF is
            // loaded online through that service.
            set => Source = "http://docs.google.com/gview?embedded=true&url=" + System.Uri.EscapeDataString(value); 
        }

        public string Park {
            // Setting Park replaces the whole binding context with the string.
            set => BindingContext = value;
        }

        public PdfView()
        {
        }
    }
}
