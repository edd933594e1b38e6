// This machine's stand-in for the iOS head's web view user agent (IUserAgent).
using calsato.DS;

namespace calsato.Host
{
    public class UserAgent : IUserAgent
    {
        public static string Current { get; private set; }

        public void SetUserAgent(string userAgent)
        {
            Current = userAgent;
            FormsHost.WriteLine("[device] user agent " + userAgent);
        }
    }
}
