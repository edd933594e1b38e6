using calsato.Utility;
using Xamarin.Forms;

namespace calsato.Views.Login
{
    /// <summary>
    /// The account's settings, opened from the menu's Account Settings: the account it applies to.
    /// </summary>
    public class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            Title = "Account Settings";
            var close = new Button { Text = Constants.MSG_CLOSE };
            close.Clicked += async (sender, e) => await Navigation.PopModalAsync();
            Content = new StackLayout
            {
                Children = { new Label { Text = App.IsLoggedIn ? App.UserContext.DisplayableId : AppResource.LoginSavePassport }, close }
            };
        }
    }
}
