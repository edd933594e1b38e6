/*
 * Page showing a "no network" message set through Message, with a Back handler that logs an event
 * and leaves.
 */
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NoNetworkAlert : ContentPage
	{
        public NoNetworkAlert()
		{
			InitializeComponent();
		}

        void Back(object sender, System.EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Analytics.TrackEvent("NO NETWORK ALERT: back");

                // RemovePage takes this page out of the stack wherever it sits, not only when it
                // is on top.
                Navigation.RemovePage(this);
            });
        }

        public string Message { set { lblMessage.Text = value; } }
    }
}
