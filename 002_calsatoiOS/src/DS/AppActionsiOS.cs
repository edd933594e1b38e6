using System;
using calsato.DS;
using calsato.iOS;
using calsato.iOS.DS;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(AppActionsiOS))]
namespace calsato.iOS.DS
{
    /// <summary>
    /// Opens outside links in the system browser via Xamarin.Essentials Launcher, as AppSupport
    /// does for the social pages.
    /// </summary>
    public class AppActionsiOS : IAppActions
    {
        private string TAG => this.GetType().FullName;

        /// <summary>
        /// Only logged: Forms has already sent the App to sleep (App.OnSleep) when the app left
        /// the foreground.
        /// </summary>
        public void OnStop()
        {
            this.Log().Debug("(+) {0}.OnStop # BackgroundTimeRemaining= [{1}]", this.GetType().FullName, UIKit.UIApplication.SharedApplication.BackgroundTimeRemaining);
        }

        public void OpenBrowser(string url)
        {
            this.Log().Debug("(+) {0}.OpenBrowser # {1}", this.GetType().FullName, url);
            _ = Launcher.OpenAsync(new Uri(url));
        }

        /// <summary>
        /// Shown as the status bar's network activity indicator.
        /// </summary>
        public bool ProgressRing
        {
            get { return UIKit.UIApplication.SharedApplication.NetworkActivityIndicatorVisible; }
            set { UIKit.UIApplication.SharedApplication.NetworkActivityIndicatorVisible = value; }
        }
    }
}
