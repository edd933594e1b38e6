/*
 * Shows the Park Programs page of the side menu, a list of program links whose tap handlers each
 * open one UrlMap address in the system's preferred browser. The page sets its title and menu
 * items once at construction and closes the flyout each time it appears. Every handler has the
 * same shape, bracketing an awaited Browser.OpenAsync call with Logger enter and exit.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calsato.DS;
using calsato.Utility;
using static calsato.Views.Menu.MenuPage;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]


    public partial class ParkPrograms : ContentPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ParkPrograms()
        {
            Logger.methodEnter();
            //-------
            InitializeComponent();
            Title = "Park Programs";
            // Menu items are built here once; OnAppearing does not rebuild them.
            showMenuItems();

            //-------
            Logger.methodExit();
        }

        /// <summary>
        /// Setting IsPresented to false hides the flyout menu so the page is visible when it
        /// appears.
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
        /// SystemPreferred opens the link in the platform's preferred in-app browser instead of
        /// inside this page.
        /// </summary>
        public async void OnTexasOutdoorFamilyTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.TEXAS_OUTDOOR_FAMILY, BrowserLaunchMode.SystemPreferred);

            //-------
            Logger.methodExit();
        }



        /// <summary>
        /// Each handler differs only in the UrlMap constant it passes.
        /// </summary>
        public async void OnFreeFishingParksTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.FREE_FISHING_PARKS, BrowserLaunchMode.SystemPreferred);

            //-------
            Logger.methodExit();
        }




        public async void OnGeocacheTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.GEOCACHE_CHALLENGE, BrowserLaunchMode.SystemPreferred);

            //-------
            Logger.methodExit();
        }


 

        /// <summary>
        /// Because the handler is async void, control returns to the tap event at the await, and an
        /// exception from OpenAsync skips methodExit.
        /// </summary>
        public async void OnJuniorRangerTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.JUNIOR_RANGER_PROGRAM, BrowserLaunchMode.SystemPreferred);

            //-------
            Logger.methodExit();
        }


 

        public async void OnArtsParksTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.ARTS_IN_PARKS, BrowserLaunchMode.SystemPreferred);

            //-------
            Logger.methodExit();
        }


 
        /// <summary>
        /// Each handler logs entry before awaiting the browser, so the log shows which program link
        /// was tapped.
        /// </summary>
        public async void OnTexasBuffaloSoldiersTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.TEXAS_BUFFALO_SOLDIERS, BrowserLaunchMode.SystemPreferred);

            //-------
            Logger.methodExit();
        }


 

        public async void OnTexasCCCParksTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.TEXAS_CCC_PARKS, BrowserLaunchMode.SystemPreferred);

            //-------
            Logger.methodExit();
        }



        public async void OnTexasAmbassadorsTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.TEXAS_STATE_PARKS_AMBASSADORS, BrowserLaunchMode.SystemPreferred);


            //-------
            Logger.methodExit();
        }


 

        /// <summary>
        /// DARK_SKIES_PROGRAM is the last of the nine addresses; like the others it is passed
        /// unchanged to OpenAsync.
        /// </summary>
        public async void OnDarkSkiesTapped(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync(UrlMap.DARK_SKIES_PROGRAM, BrowserLaunchMode.SystemPreferred);


            //-------
            Logger.methodExit();
        }



    }
}
