// Stand-in for Microsoft.AppCenter, .Analytics and .Crashes (not served here): the analytics and
// crash-reporting service is not rebuilt; these members only log what the app reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        /// <summary>
        /// The secret is ignored and no service starts here, unlike AppCenter; Configured is set
        /// and the names logged.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            Console.WriteLine("[appcenter] start " + string.Join(", ", services.Select(s => s.Name)));
        }

        public static Task SetEnabledAsync(bool enabled)
        {
            Console.WriteLine("[appcenter] enabled " + enabled);
            return Task.CompletedTask;
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            var text = properties == null ? "" : " {" + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + "}";
            Console.WriteLine("[appcenter] event " + name + text);
        }

        public static Task SetEnabledAsync(bool enabled)
        {
            Console.WriteLine("[appcenter] analytics enabled " + enabled);
            return Task.CompletedTask;
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        /// <summary>
        /// Properties are dropped here; Crashes reports them.
        /// </summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.WriteLine("[appcenter] error " + exception.GetType().Name + ": " + exception.Message);
        }
    }
}
