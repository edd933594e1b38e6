// Stand-in for Plugin.VersionTracking (not served here): the running version and build, read from
// the app's own (Xamarin.Essentials AppInfo).
using Xamarin.Essentials;

namespace Plugin.VersionTracking
{
    public static class CrossVersionTracking
    {
        public static VersionTrackingImplementation Current { get; } = new VersionTrackingImplementation();
    }

    public class VersionTrackingImplementation
    {
        public string CurrentVersion => AppInfo.VersionString;

        public string CurrentBuild => AppInfo.BuildString;
    }
}
