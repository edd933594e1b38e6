using System;
using Rg.Plugins.Popup.Services;
using calsato.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using calsato.Data.Models;
using System.Threading.Tasks;

namespace calsato.Views.Misc
{
    // Pops up the "Removing Visit" popup panel
    public partial class RemoveSavedVisit
    {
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
            IsVisible = false;
        }

        // To make it look like "Visit" is really being deleted, show the
        // "Removing Visit" text for a second and then delete the saved Visit
        // from the database and global list of Visits.
        private async void Remove(object sender, EventArgs args)
        {
            Removing.IsVisible = true;
            Savebutton.IsVisible = false;

            Device.StartTimer(TimeSpan.FromMilliseconds(1000),
                () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            // The database row is deleted before the global list entry, so a
                            // failed delete leaves the list unchanged.
                            await the.VisitsDataBase.DeleteRecordAsync(the.SelectedSavedVisit);
                            the.ParksVisits.Remove(the.SelectedSavedVisit);
                            // Keeps the visit list newest first.
                            the.ParksVisits.Sort((a, b) => DateTime.Compare(b.Date, a.Date));

                            IsVisible = false;
                        }
                        catch (Exception ex)
                        {
                            AppUtils.CreateNLogger(this.GetType(), "Remove", ex.Message, "Error");
                            if (the.IsDebugEnabled)
                                the.Logger.Debug(ex.Message);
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
