using Foundation;
using calsato.DS;
using calsato.iOS.DS;
using Xamarin.Forms;

[assembly: Dependency(typeof(UserAgentiOS))]
namespace calsato.iOS.DS
{
    /// <summary>
    /// WKWebView reads the "UserAgent" default when it is created, so the agent reaches the web
    /// views made after this call, such as the one of a page that is about to be pushed.
    /// </summary>
    public class UserAgentiOS : IUserAgent
    {
        public void SetUserAgent(string userAgent)
        {
            this.Log().Debug("(+) {0}.SetUserAgent # {1}", this.GetType().FullName, userAgent);
            NSUserDefaults.StandardUserDefaults.RegisterDefaults(NSDictionary.FromObjectAndKey(new NSString(userAgent), new NSString("UserAgent")));
        }
    }
}
