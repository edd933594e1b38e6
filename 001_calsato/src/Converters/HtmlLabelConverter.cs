using System.Windows.Input;
using HtmlAgilityPack;

using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class HtmlLabelConverter : IValueConverter
    {
        string TAG { get; } = "HtmlLabelConverter";

        ICommand _navigationCommand;

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public HtmlLabelConverter()
        {
        }

        /// <summary>
        /// One run of label text and its link; Link stays null unless set.
        /// </summary>
        public class StringSection
        {
            string text = null;
            string link = null;

            public string Text
            {
                set { text = value; }
            }

            public string Link
            {
                set { link = value; }
            }
        }
    }
}
