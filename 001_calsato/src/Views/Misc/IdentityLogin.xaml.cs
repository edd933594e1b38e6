using System;
using calsato.Utility;
using calsato.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IdentityLogin : ContentPage
    {
        public IdentityLogin()
        {
            InitializeComponent();

            Logger.Info("constructor IdentityLogin");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }



        /// <summary>
        /// The B2C sign-in is started on the main thread. The call is not
        /// awaited, so its errors are not seen here.
        /// </summary>
        void LoginBToC()
        {
            Logger.Info("Want to from LoginBToC click to authorize bToc");

            Device.InvokeOnMainThreadAsync(() =>
            {


                // These log lines trace the sign-in flow for debugging.
                Logger.Info("\nWanna go to NavigateToIdentityServerAsync from btoc");

                MenuPage.ToggleLogin();

            });


        }
    }
}
