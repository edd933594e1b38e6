// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Network state comes from the CALSATO_NETWORK variable, read on every call: a NetworkAccess
    /// name such as "none" or "local" (any case). Unset or unknown means Internet.
    /// </summary>
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var setting = Environment.GetEnvironmentVariable("CALSATO_NETWORK");
                NetworkAccess access;
                if (!string.IsNullOrWhiteSpace(setting)
                    && Enum.TryParse(setting.Trim(), true, out access)
                    && Enum.IsDefined(typeof(NetworkAccess), access))
                {
                    return access;
                }
                return NetworkAccess.Internet;
            }
        }
    }

    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }
}
