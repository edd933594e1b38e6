// This machine's stand-in for the iOS head's ScreeniOS (IScreen).
using calsato.DS;
using Xamarin.Essentials;

namespace calsato.Host
{
    public class Screen : IScreen
    {
        public string Version
        {
            get { return AppInfo.VersionString; }
        }

        public string Build
        {
            get { return AppInfo.BuildString; }
        }
    }
}
