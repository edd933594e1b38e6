using calsato.Converters;
using Xamarin.Forms;

namespace calsato.Utilities
{
    /// <summary>
    /// Helpers the pages share.
    /// </summary>
    public static partial class AppUtils
    {
        /// <summary>
        /// What the pages read of the app's current state.
        /// </summary>
        public static AppActions AppActions { get; } = new AppActions();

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

    public partial class AppActions
    {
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
