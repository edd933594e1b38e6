using System;
using Microsoft.AppCenter.Analytics;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Extensions;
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
            SettingsButton.Clicked += (sender, e) => OpenSettings();
            ParksListButton.Clicked += (sender, e) => ShowParksList();
            BackButton.Clicked += (sender, e) => Back();
        }

        async void OpenSettings()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            // Same permission flow as LocationAlert: settings when a rationale is due, otherwise
            // request again.
            bool shouldShowRationale = Permissions.ShouldShowRationale<Permissions.LocationWhenInUse>();

            if (shouldShowRationale)
            {
                DependencyService.Get<DS.IAppSettingsHelper>().OpenAppSettings();
                Analytics.TrackEvent("NO NETWORK CHECKIN ALERT: openSettings");
            }
            else
            {
                await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            }
        }

        void Back()
        {
            Device.InvokeOnMainThreadAsync(() =>
            {
                Analytics.TrackEvent("NO NETWORK CHECKIN ALERT: back");

                Navigation.PopModalAsync();
            });
        }

        void ShowParksList()
        {
            Device.InvokeOnMainThreadAsync(() =>
            {
                // With no network, an alert says so and nothing else happens.
                if (Connectivity.NetworkAccess == NetworkAccess.None)
                {
                    DisplayAlert(AppResource.No_Internet_Title, AppResource.No_Internet, AppResource.Ok);
                    return;
                }

                // A location permission not granted is treated as no permission. The
                // stack is reset to root before LocationAlert is pushed, so Back from it returns
                // to root.
                if (Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>().Result != PermissionStatus.Granted)
                {
                    Analytics.TrackEvent("NO NETWORK CHECKIN ALERT: show location popup");

                    Navigation.PopToRootAsync(false);
                    Navigation.PushAsync(new LocationAlert());
                    return;
                }

                // Only with network and location permission does the parks list open through the
                // combo picker; the binding context must be its PassportComboSelectVM.
                Analytics.TrackEvent("NO NETWORK CHECKIN ALERT: show parks list");

                ((Data.ViewModel.PassportComboSelectVM)BindingContext).ShowParksList();
            });
        }
    }
}
