// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The host has no UI thread, so the calling thread counts as the main thread and the action
    /// runs at once, before BeginInvokeOnMainThread returns.
    /// </summary>
    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            action();
        }
    }
}
