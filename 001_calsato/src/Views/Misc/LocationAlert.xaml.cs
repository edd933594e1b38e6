/*
 * Page asking for location access; OpenSettings either opens the app settings or asks for
 * permission, and Back leaves the page, with App Center events logged.
 */
using System;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationAlert : ContentPage
    {
        public LocationAlert()
        {
            InitializeComponent();
        }

        async void OpenSettings(object sender, EventArgs e)
        {
            var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            bool shouldShowRationale = Permissions.ShouldShowRationale<Permissions.LocationWhenInUse>();
            // When a rationale should be shown, the app settings screen is opened through the
            // dependency service. Otherwise the permission is requested in place. The checked
            // status is not used.
            if (shouldShowRationale)
            {
                DependencyService.Get<DS.IAppSettingsHelper>().OpenAppSettings();
                Analytics.TrackEvent("LOCATION ALERT: openSettings");
            }
            else
            {
                await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            }
        }

        void Back(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // The event is logged before the pop, both on the main thread.
                Analytics.TrackEvent("LOCATION ALERT: back");

                Navigation.PopAsync();
            });
        }
    }
}
