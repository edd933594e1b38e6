using Xamarin.Forms;

namespace calsato
{
    /// <summary>
    /// The app's shell: the app shows HomeTabbed, not a Shell, so its current page is the main
    /// page, whose navigation pushes and pops the modal pages.
    /// </summary>
    public static class AppShell
    {
        public static Page Current => Application.Current.MainPage;
    }
}
