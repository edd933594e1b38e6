/*
 * Shows park-pass content in the web view MyWebview, fed either a URL through the write-only Url
 * property or raw HTML through HtmlText. Setting Url first switches the user agent to the
 * park-pass value, and each navigation the web view starts turns on the loading indicator.
 */
using System.Net.Http.Headers;
using System.Security.Cryptography;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calsato.DS;
using calsato.Utility;
using static calsato.Views.Menu.MenuPage;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]


    public partial class ParkPass : ContentPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ParkPass()
        {
            Logger.methodEnter();
            //-------
            InitializeComponent();
            Title = "Park Passes";
            showMenuItems();

            //-------
            Logger.methodExit();
        }

        protected override void OnAppearing()
        {
            Logger.methodEnter();
            //-------
            App.FlyoutPage.IsPresented = false;
            //-------
            Logger.methodExit();
        }

        public string Url
        {
            set
            {
                // The user agent changes before Source is assigned; DependencyService.Get returns
                // null when no IUserAgent implementation is registered, and this call would then
                // throw.
                DependencyService.Get<IUserAgent>().SetUserAgent(Constants.USER_AGENT_PARK_PASS);
                MyWebview.Source = value;
            }
        }
        public string HtmlText
        {
            // Relative links and resources in the given HTML resolve against LanlebexBaseUrl.
            set => MyWebview.Source = new HtmlWebViewSource() { Html = value, BaseUrl = UrlMap.LANLEBEX_BASE_URL };
        }

        /// <summary>
        /// Hostname can be set from outside but read only inside this page.
        /// </summary>
        public string Hostname { set; private get; }

        private void Back()
        {
            Logger.methodEnter();
            //-------

            base.OnBackButtonPressed();
            //-------
            Logger.methodExit();
        }




        /// <summary>
        /// Detecting locations to which to navigate
        /// </summary>
        private async void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // The navigation is not cancelled; e is left untouched and only the loading icon is
            // shown.
            Logger.methodEnter();
            //-------
            LoadingIcon.IsVisible = true;

            //-------
            Logger.methodExit();
        }

    }
}
