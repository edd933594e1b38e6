/*
 * Holds the static, read-only values that the info pages and their XAML bind to: colours, font
 * names and sizes, image file names, fixed texts, social media links and HTML markup. Each field
 * is set once, when GlobalInfo is first used, in the order the fields are written. LastUpdate is
 * the only member that reads the database: it queries the SyncDate table every time it is read,
 * and with no rows the Max over nullable dates gives null.
 */
using System;
using System.Linq;
using calsato.Data.Models;
using calsato.Utility;
using Xamarin.Forms;

namespace calsato
{
    /// <summary>
    /// The values the info pages and their XAML read: colours, fonts and sizes, texts, the HTML of
    /// the policy pages and the social media links.
    /// </summary>
    public static class GlobalInfo
    {
        #region Look
        public static readonly Color MainColor = Color.FromHex("#011F6C");
        public static readonly Color BufferColor = Color.FromHex("#005C84");

        /// <summary>
        /// Copied from Fonts when GlobalInfo is first initialised; a later change to the Fonts
        /// value would not show up here.
        /// </summary>
        public static readonly string BoldFont = Fonts.NavBarTitleFont;
        /// <summary>
        /// Given as a name directly, unlike BoldFont, so it does not follow Fonts.
        /// </summary>
        public static readonly string RegularFont = "Poppins-Regular";

        /// <summary>
        /// The three sizes are copied from Fonts in the same way, once at type initialisation.
        /// </summary>
        public static readonly double TitleSize = Fonts.MenuTitleSize;
        public static readonly double NormalSize = Fonts.GeneralLblSize;
        public static readonly double SmallSize = Fonts.MenuLabelSize;

        /// <summary>
        /// File names of images bundled with the app. Each social media image pairs with the link
        /// of the same name in the Social media region.
        /// </summary>
        public static readonly string BackButtonImage = "back.png";
        public static readonly string FacebookImage = "facebook.png";
        public static readonly string TwitterImage = "twitter.png";
        public static readonly string TwitterEsImage = "twitter_es.png";
        public static readonly string YoutubeImage = "youtube.png";
        public static readonly string FlickrImage = "flickr.png";
        public static readonly string InstagramImage = "instagram.png";
        public static readonly string PinterestImage = "pinterest.png";
        #endregion

        #region Texts
        public static readonly string NeedHelp = "Need help with the app? Let us know.";
        /// <summary>
        /// Ends in a space so that an address can follow it directly.
        /// </summary>
        public static readonly string Email = "Email: ";
        public static readonly string RefreshCache = "Refresh Cache";

        /// <summary>
        /// When the park data was last brought up to date: the latest sync of any table, or
        /// DateTime.MinValue before the first sync.
        /// </summary>
        public static DateTime LastUpdate =>
            App.Connection.Table<SyncDate>().ToList().Max(s => s.LastSyncDate) ?? DateTime.MinValue;

        public static readonly string iOSAppStore = "https://apps.apple.com/app/calsato";
        #endregion

        #region Social media
        /// <summary>
        /// Each link goes with the image field of the same name under Look, e.g. TwitterEs with
        /// TwitterEsImage.
        /// </summary>
        public static readonly string Facebook = "https://www.facebook.com/example";
        public static readonly string Twitter = "https://twitter.com/example";
        public static readonly string TwitterEs = "https://twitter.com/example_es";
        public static readonly string Youtube = "https://www.youtube.com/user/example";
        public static readonly string Flickr = "https://www.flickr.com/photos/example";
        public static readonly string Instagram = "https://www.instagram.com/example";
        public static readonly string Pinterest = "https://www.pinterest.com/example";
        #endregion

        #region HTML
        /// <summary>
        /// Every HTML page is its body between this head and foot.
        /// </summary>
        public static readonly string HtmlTemplateHead = "<html><head><meta name=\"viewport\" content=\"width=device-width, initial-scale=1\"/></head><body>";
        /// <summary>
        /// Closes the two elements that HtmlTemplateHead leaves open, body and then html.
        /// </summary>
        public static readonly string HtmlTemplateFoot = "</body></html>";

        /// <summary>
        /// Holds body markup only, with no head or foot.
        /// </summary>
        public static readonly string PrivacyHtml =
            "<h2>Privacy Policy</h2>" +
            "<p>The app keeps your saved parks, passport visits and notes on this device. When you sign in, they are also kept with your account so that they follow you to another device.</p>" +
            "<p>Your location is used only on the device, to find the parks near you; it is not sent to us.</p>" +
            "<p>We do not sell or share your information. Questions: <a href=\"mailto:guestservices@parkservice.example\">guestservices@parkservice.example</a>.</p>";

        /// <summary>
        /// Static fields are initialised in the order they are written. This concatenation picks up
        /// HtmlTemplateHead and HtmlTemplateFoot only because they come earlier. Moved above them,
        /// both would still be null, which concatenates as empty, and the page would lose its head
        /// and foot.
        /// </summary>
        public static readonly string RegulationsHtml = HtmlTemplateHead +
            "<h2>Rules &amp; Regulations</h2>" +
            "<ul><li>Pay the entrance fee and keep your pass with you.</li>" +
            "<li>Camp, build fires and park only where it is allowed.</li>" +
            "<li>Keep pets on a leash of six feet or less.</li>" +
            "<li>Quiet hours are from 10 p.m. to 6 a.m.</li>" +
            "<li>Leave plants, animals, rocks and artifacts where you find them.</li></ul>" +
            "<p>Each park may post rules of its own; ask the park office.</p>" +
            HtmlTemplateFoot;
        #endregion
    }
}
