/*
 * A modal offering sign-in while signed out; both buttons close it through the navigation passed
 * in, not the page's own, and login then starts the interactive sign-in.
 */
using calsato.Utility;
using calsato.Views.Menu;
using Xamarin.Forms;

namespace calsato.Views.Login
{
    /// <summary>
    /// The sign-in choice, opened from the menu's Login/Signup while signed out.
    /// </summary>
    public class OptionPopup : ContentPage
    {
        public OptionPopup(INavigation navigation)
        {
            Title = "Login/Signup";
            var login = new Button { Text = AppResource.LogIn };
            login.Clicked += async (sender, e) =>
            {
                // The modal is closed before ToggleLogin runs, so it is gone whether the sign-in
                // succeeds, fails or is cancelled.
                await navigation.PopModalAsync();
                await MenuPage.ToggleLogin();
            };
            var close = new Button { Text = Constants.MSG_CLOSE };
            close.Clicked += async (sender, e) => await navigation.PopModalAsync();
            Content = new StackLayout { Children = { new Label { Text = AppResource.LoginSavePassport }, login, close } };
        }
    }
}
