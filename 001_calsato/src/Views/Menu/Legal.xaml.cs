/*
 * Shows the Legal page of the side menu, which sets its title and menu items once at construction
 * and closes the flyout each time it appears. Each of the three tap handlers opens one fixed legal
 * page (disclaimer, privacy policy, end-user licence) in the system's preferred browser, bracketed
 * by Logger enter and exit calls.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calsato.DS;
using static calsato.Views.Menu.MenuPage;
using calsato.Utility;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class Legal : ContentPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Legal()
        {
            Logger.methodEnter();
            //-------
            InitializeComponent();
            Title = "Legal";
            // showMenuItems comes from the static import of MenuPage and runs only once here, not
            // on each appearance.
            showMenuItems();

            //-------
            Logger.methodExit();
        }

        /// <summary>
        /// Clears IsPresented so the flyout menu that led here is closed whenever the page shows.
        /// </summary>
        protected override void OnAppearing()
        {
            Logger.methodEnter();
            //-------

            App.FlyoutPage.IsPresented = false;
            //-------
            Logger.methodExit();
        }

 

 
        private void Back()
        {
            Logger.methodEnter();
            //-------

            base.OnBackButtonPressed();
            //-------
            Logger.methodExit();
        }


        /// <summary>
        /// OpenAsync is awaited, so methodExit is logged only after the launch finishes; if it
        /// throws, the exit line is skipped.
        /// </summary>
        public async void OnDisclaimerTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync("https://www.agency.example/about/administration/disclaimer/", BrowserLaunchMode.SystemPreferred);

            //-------
            Logger.methodExit();
        }



        public async void OnPrivacyTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync("https://www.agency.example/about/administration/privacy-policy/", BrowserLaunchMode.SystemPreferred);


            //-------
            Logger.methodExit();
        }




        public async void OnEulaTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync("https://www.agency.example/about/policies/eula/", BrowserLaunchMode.SystemPreferred);


            //-------
            Logger.methodExit();
        }


 
    }
}
