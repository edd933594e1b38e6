// This machine's stand-in for the iOS head's AppSupport (IAppSupport).
using calsato.DS;
using Xamarin.Essentials;

namespace calsato.Host
{
    /// <summary>
    /// Opens the parks office's social pages in the browser.
    /// </summary>
    public class AppSupport : IAppSupport
    {
        public const string Facebook = "https://www.facebook.com/example";
        public const string Twitter = "https://twitter.com/example";
        public const string TwitterEs = "https://twitter.com/example_es";
        public const string Youtube = "https://www.youtube.com/user/example";
        public const string Flickr = "https://www.flickr.com/photos/example";
        public const string Instagram = "https://www.instagram.com/example";
        public const string Pinterest = "https://www.pinterest.com/example";

        public void OpenLanlebexFacebook()
        {
            _ = Browser.OpenAsync(Facebook);
        }

        public void OpenLanlebexTwitter()
        {
            _ = Browser.OpenAsync(Twitter);
        }

        public void OpenLanlebexTwitterEs()
        {
            _ = Browser.OpenAsync(TwitterEs);
        }

        public void OpenLanlebexYoutube()
        {
            _ = Browser.OpenAsync(Youtube);
        }

        public void OpenLanlebexFlickr()
        {
            _ = Browser.OpenAsync(Flickr);
        }

        public void OpenLanlebexInstagram()
        {
            _ = Browser.OpenAsync(Instagram);
        }

        public void OpenLanlebexPinterest()
        {
            _ = Browser.OpenAsync(Pinterest);
        }
    }
}
