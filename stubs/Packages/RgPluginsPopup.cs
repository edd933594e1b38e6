// Stand-in for Rg.Plugins.Popup (not served here): calsato's message view models only import
// its extensions namespace.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
    }
}
