/*
 * Page showing a "no internet" message set through Message; Back logs an App Center event and pops
 * the page on the main thread.
 */
using Microsoft.AppCenter.Analytics;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NoInternetConnection : ContentPage
	{
        public NoInternetConnection()
		{
			InitializeComponent();
        }

        void Back()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Analytics.TrackEvent("NO INTERNET CONNECTION: back");

                Navigation.PopAsync();
            });
        }

        public string Message { set { lblMessage.Text = value; } }
    }
}
