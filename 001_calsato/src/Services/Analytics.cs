using System.Collections.Generic;
using System.Threading.Tasks;

namespace calsato.Services
{
    /// <summary>
    /// The menu's analytics events, sent through the platform's analytics service (App.Tracker).
    /// Awaitable, so the callers await each event.
    /// </summary>
    public static class Analytics
    {
        public static Task TrackEvent(string eventName)
        {
            App.Tracker.LogEvent(eventName);
            return Task.CompletedTask;
        }

        public static Task TrackError(string eventName, Dictionary<string, string> properties)
        {
            App.Tracker.LogEvent(eventName, properties);
            return Task.CompletedTask;
        }
    }
}
