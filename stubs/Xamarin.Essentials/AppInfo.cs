// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
namespace Xamarin.Essentials
{
    /// <summary>
    /// The application's identity as the host runs it.
    /// </summary>
    public static class AppInfo
    {
        public static string PackageName => "calsato";

        public static string Name => "calsato";

        public static string VersionString => "1.0";

        public static string BuildString => "1";
    }
}
