// Stand-in for Xamarin.CommunityToolkit (not served here): only the members calsato calls.
namespace Xamarin.CommunityToolkit.Initializer
{
    public static class XCT
    {
        public static bool Initialized { get; private set; }

        public static void Init()
        {
            Initialized = true;
        }
    }
}

// The namespace calsato imports; members are added as the app's code calls them.
namespace Xamarin.CommunityToolkit.Extensions
{
    public static class NavigationExtensions
    {
    }
}
