using Foundation;
using Google.MobileAds;
using Microsoft.Identity.Client;
using calsato.Services;
using UIKit;
using Xamarin.Forms;

namespace calsato.iOS
{
    /// <summary>
    /// The launch half of the AppDelegate: starts Forms, the maps, the ads and the shared App, and
    /// hands sign-in redirects back to MSAL.
    /// </summary>
    public partial class AppDelegate
    {
        /// <summary>
        /// Forms and the maps are set up before the shared App is created; the base call then
        /// shows App.MainPage and starts the App (App.OnStart).
        /// </summary>
        public override bool FinishedLaunching(UIApplication app, NSDictionary options)
        {
            global::Xamarin.Forms.Forms.Init();
            global::Xamarin.FormsMaps.Init();
            // Logging resolves its service through DependencyService, which Forms.Init sets up.
            this.Log().Debug("(+) {0}.FinishedLaunching", this.GetType().FullName);

            // Ads report their adapters' readiness to CompletionHandler.
            MobileAds.SharedInstance.Start(CompletionHandler);

            LoadApplication(new App());

            WatchBackgroundTimeRemaining();
            DependencyService.Get<IBackgroundService>().StartBackgroundTasks();

            var launched = base.FinishedLaunching(app, options);

            LogTabBar();
            LogStatusBar();

            this.Log().Debug("(-) {0}.FinishedLaunching", this.GetType().FullName);
            return launched;
        }

        /// <summary>
        /// The B2C sign-in page returns to the app through its msal URL scheme (Info.plist);
        /// MSAL finishes the interactive sign-in from that URL.
        /// </summary>
        public override bool OpenUrl(UIApplication app, NSUrl url, NSDictionary options)
        {
            AuthenticationContinuationHelper.SetAuthenticationContinuationEventArgs(url);
            return true;
        }
    }
}
