// Stand-in for Plugin.Connectivity (not served here): only the members calsato calls, over the
// device's Xamarin.Essentials connectivity.
using Plugin.Connectivity.Abstractions;
using Xamarin.Essentials;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new EssentialsConnectivity();

        class EssentialsConnectivity : IConnectivity
        {
            /// <summary>
            /// Any network (local, constrained or full internet) counts, as in the plugin.
            /// </summary>
            public bool IsConnected
            {
                get
                {
                    var access = Xamarin.Essentials.Connectivity.NetworkAccess;
                    return access == NetworkAccess.Internet || access == NetworkAccess.ConstrainedInternet || access == NetworkAccess.Local;
                }
            }
        }
    }
}

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}
