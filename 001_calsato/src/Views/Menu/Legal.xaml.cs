using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calsato.DS;
using static calsato.Views.Menu.MenuPage;
using MyDebug = calsato.Utility.Logger;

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
            // Page shown from the menu; each tapped row opens a legal page in the system browser,
            // outside the app.
            MyDebug.methodEnter();
            //-------
            InitializeComponent();
            Title = "Legal";
            // Called before any page is shown, so the menu items match the sign-in state at the
            // moment the page is built.
            showMenuItems();

            //-------
            MyDebug.methodExit();
        }

        /// <summary>
        /// Closes the side menu once this page is shown, so it doesn't stay open over the content.
        /// </summary>
        protected override void OnAppearing()
        {
            MyDebug.methodEnter();
            //-------

            App.FlyoutPage.IsPresented = false;
            //-------
            MyDebug.methodExit();
        }

 

 
        private void Back()
        {
            MyDebug.methodEnter();
            //-------

            base.OnBackButtonPressed();
            //-------
            MyDebug.methodExit();
        }


        /// <summary>
        /// Async void because it is an event handler; an exception thrown by OpenAsync is not
        /// caught here.
        /// </summary>
        public async void OnDisclaimerTapped(object sender, EventArgs e)
        {
            MyDebug.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync("https://www.agency.example/about/administration/disclaimer/", BrowserLaunchMode.SystemPreferred);

            //-------
            MyDebug.methodExit();
        }



        public async void OnPrivacyTapped(object sender, EventArgs e)
        {
            MyDebug.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync("https://www.agency.example/about/administration/privacy-policy/", BrowserLaunchMode.SystemPreferred);


            //-------
            MyDebug.methodExit();
        }




        public async void OnEulaTapped(object sender, EventArgs e)
        {
            MyDebug.methodEnter();
            //-------

            await Xamarin.Essentials.Browser.OpenAsync("https://www.agency.example/about/policies/eula/", BrowserLaunchMode.SystemPreferred);


            //-------
            MyDebug.methodExit();
        }


 
    }
}
