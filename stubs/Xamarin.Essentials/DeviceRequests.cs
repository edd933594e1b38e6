// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine. Not part of the real
// API: it lets the host and the tests see what the app asked the device to open or share.
using System;
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Record of the requests the app made to open a browser, launcher, share sheet, map or phone. Each
    /// entry is "kind detail", for example "browser https://example.org/".
    /// </summary>
    public static class DeviceRequests
    {
        /// <summary>
        /// Every request in the order it was made. Lock on the list when reading it while the app
        /// may still be adding to it.
        /// </summary>
        public static readonly List<string> Log = new List<string>();

        internal static void Record(string kind, string detail)
        {
            var entry = kind + " " + detail;
            lock (Log)
            {
                Log.Add(entry);
            }
            Console.WriteLine("[device] " + entry);
        }
    }
}
