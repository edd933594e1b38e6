using System;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PassDetail : ContentPage
    {
        private string url;
        private string htmlText;
        private string hostName;

        public PassDetail()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The url wins over htmlText: if Url was set, the page loads it and ignores HtmlText and
        /// Hostname. These setters are write-only, so set them before the page appears.
        /// </summary>
        protected override async void OnAppearing()
        {
            string hostname = "pass.redirect.example";
            if (hostName != null) hostname = hostName;

            base.OnAppearing();
            if (url != null) {
                HtmlViewer.Source = new UrlWebViewSource() { Url = url };
                return;
            }

            // The body is wrapped in the shared head and foot templates. Hostname becomes BaseUrl,
            // so relative links in the HTML resolve against it.
            string html = GlobalInfo.HtmlTemplateHead + htmlText + GlobalInfo.HtmlTemplateFoot;
            HtmlWebViewSource htmlSource = new HtmlWebViewSource();
            htmlSource.Html = html;
            htmlSource.BaseUrl = hostname;
            HtmlViewer.Source = htmlSource;
        }
        public string Url { set { url = value; } }
        public string HtmlText { set { htmlText = value; } }
        public string Hostname { set { hostName = value; } }
        private void Back()
        {
            Navigation.PopAsync();
        }
        /// <summary>
        /// A link is read as "…=lat,x,lon&amp;". For example "…=30.5,0,-97.2&amp;" gives lat 30.5
        /// and lon -97.2. Index 1 is skipped, and the last character of the third piece is dropped.
        /// Any other address is left to the web view.
        /// </summary>
        private void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            string[] split = e.Url.Split('=');
            if (split.Length < 2 || split[1].Split(',').Length < 3)
                return;
            string coordinates = split[1];
            split = coordinates.Split(',');
            // The link's numbers use a dot whatever the device locale.
            double lat = Double.Parse(split[0], CultureInfo.InvariantCulture);
            double lon = Double.Parse(split[2].Substring(0, split[2].Length - 1), CultureInfo.InvariantCulture); // remove ampersand
            Location location = new Location(lat, lon);
            Map.OpenAsync(location);
        }
    }
}
