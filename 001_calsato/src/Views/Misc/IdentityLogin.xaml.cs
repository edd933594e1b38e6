using auth;
using System;
using calsato.Helpers;
using calsato.Managers;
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

            AppManager.WriteLog("constructor IdentityLogin");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }



        /// <summary>
        /// Sign-in is started on the main thread with the BtoC environment. The call is not
        /// awaited, so its errors are not seen here.
        /// </summary>
        void LoginBToC()
        {
            AppManager.WriteLog("Want to from LoginBToC click to authorize bToc");

            Device.InvokeOnMainThreadAsync(() =>
            {


                // These log lines trace the sign-in flow for debugging.
                AppManager.WriteLog("\nWanna go to NavigateToIdentityServerAsync from btoc");

                AppManager.NavigateToIdentityServerAsync( Globals.Environment.BtocEnvironment);

            });


        }
    }
}
