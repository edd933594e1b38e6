// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Nothing is launched here: each request is recorded in DeviceRequests as "launcher URI".
    /// </summary>
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }

            // Like the real one, an address that is not an absolute URI fails here.
            return OpenAsync(new Uri(uri));
        }

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            DeviceRequests.Record("launcher", uri.OriginalString);
            return Task.CompletedTask;
        }
    }
}
