using Foundation;
using UIKit;
using Xamarin.Essentials;

namespace calsato.iOS
{
    /// <summary>
    /// UIKit look-ups the iOS head uses: the caches folder, the shown tab bar, the status bar and
    /// label line spacing.
    /// </summary>
    public static class PlatformExtensions
    {
        /// <summary>
        /// The app's caches folder (Xamarin.Essentials FileSystem.CacheDirectory).
        /// </summary>
        public static string GetCachesFolder(this UIApplication application) => FileSystem.CacheDirectory;

        /// <summary>
        /// The first tab bar in the window's view tree, or null when none is shown.
        /// </summary>
        public static UITabBar GetTabBar(this AppDelegate appDelegate) => FindSubview<UITabBar>(appDelegate.Window?.RootViewController?.View);

        /// <summary>
        /// The status bar of the window's scene, or null before the window is shown.
        /// </summary>
        public static UIStatusBarManager GetStatusBar(this AppDelegate appDelegate) => appDelegate.Window?.WindowScene?.StatusBarManager;

        /// <summary>
        /// Sets the paragraph line spacing (points) and line height multiple over the label's whole
        /// text; a label without text is left alone.
        /// </summary>
        public static void SetLineSpacing(this UILabel label, float lineSpacing, float lineHeightMultiple)
        {
            if (label.AttributedText is null || label.AttributedText.Length == 0)
                return;

            var paragraphStyle = new NSMutableParagraphStyle
            {
                LineSpacing = lineSpacing,
                LineHeightMultiple = lineHeightMultiple,
                Alignment = label.TextAlignment,
                LineBreakMode = label.LineBreakMode
            };
            var text = new NSMutableAttributedString(label.AttributedText);
            text.AddAttribute(UIStringAttributeKey.ParagraphStyle, paragraphStyle, new NSRange(0, text.Length));
            label.AttributedText = text;
        }

        private static T FindSubview<T>(UIView view) where T : UIView
        {
            if (view is null)
                return null;
            if (view is T found)
                return found;
            foreach (var subview in view.Subviews)
            {
                var match = FindSubview<T>(subview);
                if (match is not null)
                    return match;
            }
            return null;
        }
    }
}
