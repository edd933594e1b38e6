using calsato.Utility;
using Xamarin.Forms;

namespace calsato.Views.Login
{
    /// <summary>
    /// The signed-in account, opened from the menu's Login/Signup while signed in.
    /// </summary>
    public class ProfilePopup : ContentPage
    {
        public ProfilePopup(INavigation navigation)
        {
            Title = "My Profile";
            var close = new Button { Text = Constants.MSG_CLOSE };
            close.Clicked += async (sender, e) => await navigation.PopModalAsync();
            Content = new StackLayout
            {
                Children = { new Label { Text = AppResource.YouAreLoggedIn }, new Label { Text = App.UserContext?.DisplayableId }, close }
            };
        }
    }
}
