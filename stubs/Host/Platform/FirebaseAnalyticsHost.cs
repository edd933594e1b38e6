// This machine's stand-in for the iOS head's FirebaseAnalytics (IFirebaseAnalytics).
using System.Collections.Generic;
using System.Linq;
using calsato.DS;

namespace calsato.Host
{
    /// <summary>
    /// Prints each analytics call as "[analytics] event name {k=v,...}" and keeps the lines.
    /// </summary>
    public class FirebaseAnalyticsHost : IFirebaseAnalytics
    {
        /// <summary>
        /// Every line printed so far, without the "[analytics] " prefix.
        /// </summary>
        public static readonly List<string> Events = new List<string>();

        public void LogScreen(string screenName)
        {
            Log("screen", screenName, null);
        }

        public void LogEvent(string eventId)
        {
            Log("event", eventId, null);
        }

        public void LogEvent(string eventId, string paramName, string value)
        {
            Log("event", eventId, new Dictionary<string, string> { { paramName ?? string.Empty, value } });
        }

        public void LogEvent(string eventId, IDictionary<string, string> parameters)
        {
            Log("event", eventId, parameters);
        }

        public void SetUserId(string userId)
        {
            Log("user", userId, null);
        }

        static void Log(string kind, string name, IDictionary<string, string> parameters)
        {
            var line = kind + " " + name;
            if (parameters != null)
            {
                line += " {" + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
            }
            lock (Events)
            {
                Events.Add(line);
            }
            FormsHost.WriteLine("[analytics] " + line);
        }
    }
}
