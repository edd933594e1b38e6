// Stand-in for Rg.Plugins.Popup (not served here): only the members calsato calls; a popup page
// is shown as a modal page over the current one.
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

// The package's XAML namespace, so pages write xmlns:pages="http://rotorgames.com" as with the package.
[assembly: XmlnsDefinition("http://rotorgames.com", "Rg.Plugins.Popup.Pages")]

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return sender.PushModalAsync(page, animate);
        }

        /// <summary>
        /// Closes the top popup; nothing happens when no popup is shown.
        /// </summary>
        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            return sender.ModalStack.LastOrDefault() is PopupPage ? sender.PopModalAsync(animate) : Task.CompletedTask;
        }
    }
}
