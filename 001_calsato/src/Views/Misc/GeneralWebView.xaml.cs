/*
 * Page that shows a header, a subtitle and web content. The content comes from the Html or Url
 * setter, or from PopulateHtml, which fetches a page and trims it to one section. Each navigation
 * inside the web view switches App Center collection on or off to match the stored data collection
 * setting.
 */
using System;
using System.Net.Http;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralWebView : ContentPage
    {
        public GeneralWebView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Header and Sub only write into their labels and cannot be read back.
        /// </summary>
        public string Header { set { lblHeader.Text = value; } }
        public string Sub { set { lblSub.Text = value; } }
        /// <summary>
        /// Html and Url both replace the web view's source, so whichever is set last wins.
        /// </summary>
        public HtmlWebViewSource Html { set { webView.Source = value; } }
        public string Url { set { webView.Source = value; } }

        private async void PopulateHtml()
        {
            string str = null;
            try
            {
                string header = "<HTML><HEAD><meta name='viewport' content='width=device-width, initial-scale=1.0'><style>body{font-family:sans-serif;} a{font-family:sans-serif; text-decoration:none;color:rgb(36,96,70);}</style><script src='https://codeorg.github.io/voltron/master/js/dist/embed.build.js'></script></HEAD><BODY style ='padding:20px'>";
                Uri url = new Uri("https://content.example/passport/passport_new_app.html");

                HttpClient client = new HttpClient();
                // The fetched page is cut to start at the passport_app div and end just before the
                // first "<hr"; with no "<hr" it runs to the end. If "<hr" sits at index 120 of the
                // cut text, the first 120 characters are kept. A failed fetch, or a page without
                // the div (IndexOf gives -1), makes the awaited task fault.
                await client.GetStringAsync(url).ContinueWith((responseText) =>
                {
                    str = responseText.Result;
                    str = str.Substring(str.IndexOf("<div id=\"passport_app\">"));
                    str = str.Substring(0, (str.IndexOf("<hr") > -1 ? str.IndexOf("<hr") : str.Length));
                    str = header + str + "</BODY></HTML>";
                });
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                // Any error is reported to Crashes and leaves an empty page in the web view.
                str = "";
            }



            webView.Source = new HtmlWebViewSource { Html = str };
        }

        void Back(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Navigation.PopAsync();
            });
        }

        void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {

            // "on" enables App Center, any other non-empty value disables it, and a null or empty
            // setting enables it. The navigation itself is never cancelled.
            if (!String.IsNullOrEmpty(LocalSettings.DataCollectionSetting))
            {
                var dataCollectionOn = LocalSettings.DataCollectionSetting == "on";
                if (dataCollectionOn)
                    Device.InvokeOnMainThreadAsync(() =>
                    {
                        AppCenter.SetEnabledAsync(true);
                    });
                else
                    Device.InvokeOnMainThreadAsync(() =>
                    {
                        AppCenter.SetEnabledAsync(false);
                    });
            }
            else
            {
                Device.InvokeOnMainThreadAsync(() =>
                {
                    AppCenter.SetEnabledAsync(true);
                });
            }
        }
    }
}
