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

// Files import this namespace without calling into it.
namespace Xamarin.CommunityToolkit.Extensions
{
    public static class NavigationExtensions
    {
    }
}
