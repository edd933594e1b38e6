using Xamarin.Forms;

namespace calsato.Controls
{
    /// <summary>
    /// The app's navigation page; the iOS head gives it an opaque navigation bar.
    /// </summary>
    public class CalsatoNavigationPage : NavigationPage
    {
        public CalsatoNavigationPage()
        {
        }

        public CalsatoNavigationPage(Page root) : base(root)
        {
        }
    }
}
