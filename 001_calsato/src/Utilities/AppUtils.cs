using System;
using System.Net;
using calsato.Converters;
using calsato.Data.Common;
using calsato.DS;
using Xamarin.Forms;

namespace calsato.Utilities
{
    /// <summary>
    /// Helpers of the pages: the platform's app actions, HTML text clean-up and short messages.
    /// </summary>
    public static class AppUtils
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// What the pages read and set of the app's current state.
        /// </summary>
        public static AppActions AppActions { get; } = new AppActions();

        /// <summary>
        /// Shows the progress ring while a page fetches; the page clears it when done.
        /// </summary>
        public static void ShowProcessingWindow()
        {
            AppActions.ProgressRing = true;
        }

        /// <summary>
        /// The media download option the user chose (Settings_Media_OPTION); the image pages read
        /// it as they open.
        /// </summary>
        public static string GetDataUsage()
        {
            return Xamarin.Essentials.Preferences.Get(calsato.Utility.Constants.Settings_Media_OPTION, "");
        }

        /// <summary>
        /// Turns the HTML entities of a text into their characters, e.g. "&amp;lt;p&amp;gt;" into "&lt;p&gt;".
        /// </summary>
        public static string ReplaceHtmlInTextWithSymbol(string text)
        {
            return WebUtility.HtmlDecode(text);
        }

        /// <summary>
        /// Turns the line breaks of a text into HTML line breaks.
        /// </summary>
        public static string ReplaceCarriageReturns(string text)
        {
            return text.Replace("\r\n", "<br/>").Replace("\n", "<br/>");
        }

        /// <summary>
        /// A small sum for the user to add up, e.g. "3 + 5 = ?".
        /// </summary>
        public static string AddTheNumbersUp()
        {
            return random.Next(1, 10) + " + " + random.Next(1, 10) + " = ?";
        }

        /// <summary>
        /// Shows an error message over the page.
        /// </summary>
        public static void ToastError(this Page page, string message)
        {
            message.Toast();
        }

        /// <summary>
        /// Shows an HTML text in the label as HtmlLabelConverter formats it (text runs, tappable
        /// links); returns the label.
        /// </summary>
        public static Label ParseHtml(string html, ref Label label)
        {
            label.FormattedText = (FormattedString)new HtmlLabelConverter().Convert(html, typeof(FormattedString), null, null);
            return label;
        }
    }

    public class AppActions
    {
        /// <summary>
        /// The platform's progress ring.
        /// </summary>
        public bool ProgressRing
        {
            get { return DependencyService.Get<IAppActions>().ProgressRing; }
            set { DependencyService.Get<IAppActions>().ProgressRing = value; }
        }

        /// <summary>
        /// The colours of the current theme, for views made in code.
        /// </summary>
        public Theme CurrentTheme { get; } = new Theme();

        public class Theme
        {
            public Color Text { get; set; } = Color.FromHex("#222831");
        }
    }
}
