using System;
using calsato.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using calsato.Data.Models;
using System.Threading.Tasks;
using calsato.Data.Models.Generic;
using calsato.Utility;

namespace calsato.Views.Misc
{
    // Pops up the "Removing Visit" popup panel
    public partial class RemoveSavedVisit : ContentPage
    {
        /// <summary>
        /// Raised once the removal is confirmed; the visits' view model removes the visit.
        /// </summary>
        public event Action<RemoveSavedVisit, ParkMessage> OnRemovePassportClicked;

        /// <summary>
        /// Asks to remove the visit, which it shows.
        /// </summary>
        public RemoveSavedVisit(Data.Models.Passport passport) : this()
        {
            BindingContext = passport;
        }

        public RemoveSavedVisit()
        {
            InitializeComponent();
            // Colours are set once when the popup is built, so theme changes after that are not
            // reflected.
            Root.Opacity = Convert.ToDouble(Preferences.Get("Opacity", "1.0"));
            CloseButton.BackgroundColor = (Color)Application.Current.Resources["Secondary"];
            CloseButton.TextColor = Preferences.Get("BottomTabStyle", "") != "Outlined"
                ? (Color)Application.Current.Resources["Primary"]
                : (Color)Application.Current.Resources["Secondary"];
            OkButton.BackgroundColor = (Color)Application.Current.Resources["Primary"];
            OkButton.TextColor = (Color)Application.Current.Resources["Secondary"];
        }

        // Closes the popup without doing anything and returns
        // to the previous page
        private void OnClose(object sender, EventArgs args)
        {
            Navigation.PopModalAsync();
        }

        // To make it look like "Visit" is really being deleted, show the
        // "Removing Visit" text for a second and then delete the saved Visit
        // from the database and global list of Visits.
        private async void Remove(object sender, EventArgs args)
        {
            Removing.IsVisible = true;
            ButtonRow.IsVisible = false;

            Device.StartTimer(TimeSpan.FromMilliseconds(1000),
                () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            // The visits' view model deletes the visit and reads the list
                            // again (newest first).
                            OnRemovePassportClicked?.Invoke(this, new ParkMessage(null, ((Data.Models.Passport)BindingContext).ParkName));

                            IsVisible = false;
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(GetType().Name, ex.Message);
                            Removing.IsVisible = false;
                            ButtonRow.IsVisible = true;
                        }
                    });

                    return false;
                }
            );
            // Returns before the timed removal, which runs after one second.
            await Task.Delay(500);
        }
    }
}
