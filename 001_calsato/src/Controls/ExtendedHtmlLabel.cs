/*
 * A Label whose Text binds to the Description property of its binding context.
 */
using HtmlAgilityPack;
using calsato.Partials;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Controls
{
    public class ExtendedHtmlLabel : Label
    {
        public ExtendedHtmlLabel()
        {
            this.SetBinding(TextProperty, new Binding("Description", source: BindingContext));
        }
    }
}
