// Stand-in for Plugin.Connectivity (not served here): the namespace calsato imports; members are
// added as the app's code calls them.
namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
    }
}
