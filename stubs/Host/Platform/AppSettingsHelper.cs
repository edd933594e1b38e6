// This machine's stand-in for the iOS head's AppSettingsHelper (IAppSettingsHelper).
using calsato.DS;

namespace calsato.Host
{
    public class AppSettingsHelper : IAppSettingsHelper
    {
        public static int OpenCount { get; private set; }

        public void OpenAppSettings()
        {
            OpenCount++;
            FormsHost.WriteLine("[device] app settings");
        }
    }
}
