// Stand-in for Plugin.Connectivity (not served here): the network state is the device's
// (Xamarin.Essentials Connectivity), and a remote host is reachable when a TCP connection to it
// opens within the time allowed.
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }

    public class ConnectivityImplementation
    {
        public bool IsConnected
        {
            get
            {
                var access = Xamarin.Essentials.Connectivity.NetworkAccess;
                return access == NetworkAccess.Internet || access == NetworkAccess.ConstrainedInternet || access == NetworkAccess.Local;
            }
        }

        /// <summary>
        /// Opens a TCP connection to host:port. The host may be given as a URL, as the plugin
        /// strips the scheme.
        /// </summary>
        public async Task<bool> IsRemoteReachable(string host, int port = 80, int msTimeout = 5000)
        {
            if (string.IsNullOrWhiteSpace(host) || !IsConnected)
            {
                return false;
            }
            Uri uri;
            if (Uri.TryCreate(host, UriKind.Absolute, out uri) && !string.IsNullOrEmpty(uri.Host))
            {
                host = uri.Host;
            }
            using (var client = new TcpClient())
            {
                try
                {
                    var connect = client.ConnectAsync(host, port);
                    if (await Task.WhenAny(connect, Task.Delay(msTimeout)) != connect)
                    {
                        return false;
                    }
                    await connect;
                    return client.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
