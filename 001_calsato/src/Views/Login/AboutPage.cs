/*
 * A modal page that shows the app's version and build from the AboutPageVM it is given, plus a
 * signed-in note that is visible only while the view model's IsLoggedIn is true; the close button
 * pops the modal.
 */
using calsato.Data.ViewModel;
using calsato.Utility;
using Xamarin.Forms;

namespace calsato.Views.Login
{
    /// <summary>
    /// About the app: its version and build, and whether an account is signed in.
    /// </summary>
    public class AboutPage : ContentPage
    {
        public AboutPage(AboutPageVM vm)
        {
            Title = "About calsato";
            BindingContext = vm;
            var version = new Label();
            // The bound value fills the {0} placeholder, so a Version of 2.1 shows as the
            // AppVersion text, a space, then 2.1.
            version.SetBinding(Label.TextProperty, nameof(AboutPageVM.Version), stringFormat: AppResource.AppVersion + " {0}");
            var build = new Label();
            build.SetBinding(Label.TextProperty, nameof(AboutPageVM.Build), stringFormat: AppResource.Build + " {0}");
            var signedIn = new Label { Text = AppResource.YouAreLoggedIn };
            signedIn.SetBinding(IsVisibleProperty, nameof(AboutPageVM.IsLoggedIn));
            var close = new Button { Text = Constants.MSG_CLOSE };
            close.Clicked += async (sender, e) => await Navigation.PopModalAsync();
            Content = new StackLayout { Children = { version, build, signedIn, close } };
        }
    }
}
