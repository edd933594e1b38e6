using Rg.Plugins.Popup.Services;
using calsato.Utilities;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using calsato.Data.Models;
using System.Threading.Tasks;

namespace calsato.Views.Misc
{
    // Pops up the "Removing Parks" popup panel
    public partial class RemoveSavedPopup
    {
        public string ParkName
        {
            set
            {
                // The cleaned-up name is also the database lookup key in Remove, so the two must
                // match exactly.
                ContentLabel.Text = AppUtils.ReplaceHtmlInTextWithSymbol(value);
            }
        }
        public RemoveSavedPopup()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The stored opacity string is parsed with the current culture, so a comma decimal
            // locale may read "1.0" differently.
            Root.Opacity = Convert.ToDouble(Preferences.Get("Opacity", "1.0"));
            CloseButton.BackgroundColor = (Color)Application.Current.Resources["Secondary"];
            CloseButton.TextColor = Preferences.Get("BottomTabStyle", "") != "Outlined"
                ? (Color)Application.Current.Resources["Primary"]
                : (Color)Application.Current.Resources["Secondary"];
            OkButton.BackgroundColor = (Color)Application.Current.Resources["Primary"];
            OkButton.TextColor = (Color)Application.Current.Resources["Secondary"];
        }
        // Closes the popup and returns to the previous page
        private void OnClose(object sender, EventArgs args)
        {
            IsVisible = false;
        }

        // To make it look like the popup is really deleting the Park,
        // shows the "Removing Park" text for a second and then marks the
        // Park as not visited in the database and removes it from the
        // global list of saved Parks.
        private async void Remove(object sender, EventArgs args)
        {
            Removing.IsVisible = true;
            Savebutton.IsVisible = false;
            // The timer body runs once, because its callback returns false.
            Xamarin.Forms.Device.StartTimer(TimeSpan.FromMilliseconds(1000),
              () =>
              {
                  Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                  {
                      try
                      {
                          // The park is looked up by its displayed name, not by an id.
                          Parks parksvisited = await the.ParkDataBase.GetRecordAsync(A => A.park_name == ContentLabel.Text);
                          var pkName = ContentLabel.Text;

                          if (parksvisited == null)
                          {
                              // When no record matches, a new record with only visited set to
                              // false is written.
                              parksvisited = new Parks
                              {
                                  visited = false
                              };
                          }
                          else
                          {
                              parksvisited.visited = false;
                          }

                          int saveItemCount = await the.ParkDataBase.UpdateRecordAsync(parksvisited);

                          // remove the park from the global list of saved parks
                          Parks savedPark = the.SavedParks.Find(A => A.park_id == parksvisited.park_id);

                          if (savedPark != null)
                          {
                              the.SavedParks.Remove(savedPark);
                          }

                          IsVisible = false;
                          AppUtils.ShowPopToast(string.Format("{0} Park Removed", pkName));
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
            // This short delay does not wait for the timer; the removal runs about one second
            // later.
            await Task.Delay(5);
        }
    }
}
