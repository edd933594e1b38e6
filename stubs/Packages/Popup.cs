// Stand-in for Rg.Plugins.Popup (not served here): the namespaces calsato imports; members are
// added as the app's code calls them.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
    }
}
