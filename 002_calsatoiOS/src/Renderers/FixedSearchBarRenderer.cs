/*
 * Renders every Forms SearchBar with the stock renderer, then removes the border from the text
 * field inside the native search bar.
 */
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using calsato.iOS.Renderers;

[assembly: ExportRenderer(typeof(SearchBar), typeof(FixedSearchBarRenderer))]

namespace calsato.iOS.Renderers
{
    public class FixedSearchBarRenderer : SearchBarRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);
            if (Control == null) return;

            // Only two levels are searched: the search bar's direct subviews and their children.
            foreach (var container in Control.Subviews)
            {
                foreach (var subview in container.Subviews)
                {
                    if (subview is UITextField)
                    {
                        var textField = (UITextField)subview;
                        textField.BorderStyle = UITextBorderStyle.None;
                    }
                }
            }
        }
    }
}
