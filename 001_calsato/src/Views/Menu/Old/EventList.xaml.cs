/*
 * Shows a locally saved events.html in a WebView. Construction and each OnAppearing check
 * connectivity and toggle the no-internet notice. When connected and the file exists in app data,
 * its text is loaded with the app data folder as base URL. Navigation to any scheme other than
 * file is cancelled.
 */
using System.Diagnostics;
using System.IO;
using Acr.UserDialogs;
using Plugin.Connectivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Menu.Old
{
    public partial class EventList : ContentPage
    {
        public EventList()
        {
            InitializeComponent();
            CheckConnected();
        }

        protected override void OnAppearing()
        {
            PopulateHtml();
        }

        public HtmlWebViewSource Html
        {
            set => WebPage.Source = value;
        }

        public bool IsConnected
        {
            set => NoInternet.IsVisible = !value;
        }

        public bool IsWaiting
        {
            set => ProgressBar.IsVisible = value;
        }

        private void CheckConnected()
        {
            IsConnected = CrossConnectivity.Current.IsConnected;
        }

        private void PopulateHtml()
        {
            CheckConnected();
            // The file is local, yet it is only loaded while online; offline or without the file,
            // the previous Source stays.
            if (CrossConnectivity.Current.IsConnected)
            {
                var filename = "events.html";
                var localPath = Path.Combine(FileSystem.AppDataDirectory, filename);

                if (File.Exists(localPath))
                {
                    var html = File.ReadAllText(localPath);
                    // The trailing slash on BaseUrl makes relative paths in the HTML resolve
                    // inside the app data folder.
                    Html = new HtmlWebViewSource
                    {
                        Html = html,
                        BaseUrl = FileSystem.AppDataDirectory + "/"
                    };
                }
            }
        }

        private void Back()
        {
            Navigation.PopAsync();
        }

        private void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            Debug.WriteLine("WebView navigating to " + e.Url);
            var uri = new System.Uri(e.Url);
            // Keeps the view on local files; http and other links are blocked.
            if (uri.Scheme != "file")
            {
                e.Cancel = true;
            }
        }
    }
}
