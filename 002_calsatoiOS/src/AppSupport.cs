/*
 * Opens the app's public social-media pages, one method per site, and is registered for
 * IAppSupport through DependencyService. Each method logs the call and hands a fixed address to
 * Xamarin.Essentials Launcher, which opens it outside the app.
 */
using System;
using calsato.DS;
using calsato.iOS;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(AppSupport))]
namespace calsato.iOS
{
    public class AppSupport : IAppSupport
    {
        private string TAG => this.GetType().FullName;

        public void OpenLanlebexFacebook()
        {
            this.Log().Debug("(+) {0}.OpenLanlebexFacebook", this.GetType().FullName);
            // The returned task is discarded and not awaited. Every method here therefore returns
            // at once, and neither success nor failure in opening the link reaches the caller.
            _ = Launcher.OpenAsync(new Uri("https://www.facebook.com/example"));
        }

        public void OpenLanlebexTwitter()
        {
            this.Log().Debug("(+) {0}.OpenLanlebexTwitter", this.GetType().FullName);
            _ = Launcher.OpenAsync(new Uri("https://twitter.com/example"));
        }

        /// <summary>
        /// Separate Spanish-language account, distinct from the one OpenLanlebexTwitter opens.
        /// </summary>
        public void OpenLanlebexTwitterEs()
        {
            this.Log().Debug("(+) {0}.OpenLanlebexTwitterEs", this.GetType().FullName);
            _ = Launcher.OpenAsync(new Uri("https://twitter.com/example_es"));
        }

        public void OpenLanlebexYoutube()
        {
            this.Log().Debug("(+) {0}.OpenLanlebexYoutube", this.GetType().FullName);
            _ = Launcher.OpenAsync(new Uri("https://www.youtube.com/user/example"));
        }

        public void OpenLanlebexFlickr()
        {
            this.Log().Debug("(+) {0}.OpenLanlebexFlickr", this.GetType().FullName);
            _ = Launcher.OpenAsync(new Uri("https://www.flickr.com/photos/example"));
        }

        public void OpenLanlebexInstagram()
        {
            this.Log().Debug("(+) {0}.OpenLanlebexInstagram", this.GetType().FullName);
            _ = Launcher.OpenAsync(new Uri("https://www.instagram.com/example"));
        }

        public void OpenLanlebexPinterest()
        {
            this.Log().Debug("(+) {0}.OpenLanlebexPinterest", this.GetType().FullName);
            _ = Launcher.OpenAsync(new Uri("https://www.pinterest.com/example"));
        }
    }
}
