using Rg.Plugins.Popup.Extensions;
using calsato.Utilities;
using calsato.Data.Common;
using calsato.Utility;
using Newtonsoft.Json;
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
        /// <summary>
        /// Raised once the removal is confirmed, with the park (as JSON) for the opener to remove.
        /// </summary>
        public event Action<RemoveSavedPopup, string> SendBackResult;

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
            Navigation.PopPopupAsync();
        }

        // To make it look like the popup is really deleting the Park,
        // shows the "Removing Park" text for a second and then marks the
        // Park as not visited in the database and removes it from the
        // global list of saved Parks.
        private async void Remove(object sender, EventArgs args)
        {
            Removing.IsVisible = true;
            ButtonRow.IsVisible = false;
            // The timer body runs once, because its callback returns false.
            Xamarin.Forms.Device.StartTimer(TimeSpan.FromMilliseconds(1000),
              () =>
              {
                  Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                  {
                      try
                      {
                          // The park is looked up by its displayed name, not by an id.
                          Parks park = App.Connection.Table<Parks>().Where(A => A.Name == ContentLabel.Text).FirstOrDefault();
                          var pkName = ContentLabel.Text;

                          if (park == null)
                          {
                              // When no record matches, a new record with only IsSaved set to
                              // false is written.
                              park = new Parks
                              {
                                  IsSaved = false
                              };
                          }
                          else
                          {
                              park.IsSaved = false;
                          }

                          App.Connection.Update(park);

                          // the opener removes the park from the saved parks
                          Parks savedPark = AppParts.SavedParks.Find(A => A.Id == park.Id);

                          if (savedPark != null)
                          {
                              SendBackResult?.Invoke(this, JsonConvert.SerializeObject(savedPark));
                          }

                          await Navigation.PopPopupAsync();
                          string.Format("{0} Park Removed", pkName).Toast();
                      }
                      catch (Exception ex)
                      {
                          Logger.Error(this.GetType().Name, "Remove: {0}", ex.Message);
                          Logger.Debug(ex.Message);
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
