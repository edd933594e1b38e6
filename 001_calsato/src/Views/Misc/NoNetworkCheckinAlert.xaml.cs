using System;
using Microsoft.AppCenter.Analytics;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Extensions;
using calsato.Managers;
using calsato.Models;
using calsato.ViewModels;
using calsato.Views.Tabs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoNetworkCheckinAlert : ContentPage
    {
        public NoNetworkCheckinAlert()
        {
            InitializeComponent();
        }

        async void OpenSettings()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            // Same permission flow as LocationAlert: settings when a rationale is due, otherwise
            // request again.
            bool shouldShowRationale = Permissions.ShouldShowRationale<Permissions.LocationWhenInUse>();

            if (shouldShowRationale)
            {
                await Settings.OpenAppSettingsAsync();
                Analytics.TrackEvent("NO NETWORK CHECKIN ALERT: openSettings");
            }
            else
            {
                var t = Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                var results = await t;
            }
        }

        void Back()
        {
            Device.InvokeOnMainThreadAsync(() =>
            {
                Analytics.TrackEvent("NO NETWORK CHECKIN ALERT: back");

                Navigation.PopAsync();
            });
        }

        void ShowParksList()
        {
            Device.InvokeOnMainThreadAsync(() =>
            {
                // With no network, a popup shows the connection text and nothing else happens.
                if (Connectivity.NetworkAccess == NetworkAccess.None)
                {
                    var messageVM = new ReachabilityPopup();
                    messageVM.Message = LocalSettings.ConnectionText;
                    Navigation.PushPopupAsync(messageVM);
                    return;
                }

                // A result of 0 from CheckLocationPermission is treated as no permission. The
                // stack is reset to root before LocationAlert is pushed, so Back from it returns
                // to root.
                if (ViewHelp.CheckLocationPermission() == 0)
                {
                    Analytics.TrackEvent("NO NETWORK CHECKIN ALERT: show location popup");

                    Navigation.PopToRootAsync(false);
                    Navigation.PushAsync(new LocationAlert());
                    return;
                }

                // Only with network and location permission does the parks list open through the
                // ViewModelBase command; the binding context must derive from ViewModelBase.
                Analytics.TrackEvent("NO NETWORK CHECKIN ALERT: show parks list");

                ((ViewModelBase)BindingContext).OnCommand<CheckIn>("ParksList");
            });
        }
    }
}
