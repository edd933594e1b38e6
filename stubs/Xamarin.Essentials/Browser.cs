// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// There is no browser here: each request is recorded in DeviceRequests as "browser URI".
    /// </summary>
    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            return OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }

            // Like the real one, an address that is not an absolute URI fails here.
            return OpenAsync(new Uri(uri), new BrowserLaunchOptions { LaunchMode = launchMode });
        }

        public static Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            DeviceRequests.Record("browser", uri.OriginalString);
            return Task.FromResult(true);
        }
    }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchMode LaunchMode { get; set; }

        public BrowserTitleMode TitleMode { get; set; }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1
    }

    public enum BrowserTitleMode
    {
        Default = 0,
        Show = 1,
        Hide = 2
    }
}
