using calsato.Data.Common;

namespace calsato.Utility
{
    /// <summary>
    /// Start-up of the app's enterprise settings: the web API it works against.
    /// </summary>
    public static class EnterpriseHelpers
    {
        public static void EnterpriseInitialize()
        {
            Config.Load();
            Logger.Info(nameof(EnterpriseHelpers), "Parks web API at {0}", Config.BaseUrl);
        }
    }
}
