// Stand-in for Microsoft.AppCenter, .Analytics and .Crashes (not served here): the analytics and
// crash-reporting service is not rebuilt; these members only log what the app reports.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            Console.WriteLine("[appcenter] start " + string.Join(", ", services.Select(s => s.Name)));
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
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
    }
}
