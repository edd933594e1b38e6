/*
 * Turns an HTML string into a FormattedString for a Label, one way only. HtmlAgilityPack parses
 * the markup, and ProcessString flattens it into StringSection pieces. Convert then maps each
 * piece to a Span, and linked pieces get a shared command that opens the address with the
 * Xamarin.Essentials Browser.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using HtmlAgilityPack;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class HtmlLabelConverter : IValueConverter
    {
        string TAG { get; } = "HtmlLabelConverter";

        ICommand _navigationCommand;

        public HtmlLabelConverter()
        {
            // A single command serves every link span; the tapped link's href arrives as its
            // parameter.
            _navigationCommand = new Command<string>(url => Browser.OpenAsync(url));
        }

        /// <summary>
        /// HTML to a FormattedString: text runs become spans, and each link becomes an underlined
        /// span whose tap opens its address in the browser.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var formatted = new FormattedString();
            // A null or non-string value is parsed as empty HTML and gives a FormattedString with
            // no spans.
            foreach (var section in ProcessString(value as string ?? string.Empty))
            {
                var span = new Span { Text = section.Text };
                if (section.Link != null)
                {
                    span.TextColor = Color.Blue;
                    span.TextDecorations = TextDecorations.Underline;
                    span.GestureRecognizers.Add(new TapGestureRecognizer { Command = _navigationCommand, CommandParameter = section.Link });
                }
                formatted.Spans.Add(span);
            }
            return formatted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Splits HTML into text and link sections in reading order. White space is collapsed; a
        /// line break, or a paragraph after other text, starts a new line.
        /// </summary>
        IList<StringSection> ProcessString(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);
            var sections = new List<StringSection>();
            // Descendants walks the tree depth-first in document order, so each element is met
            // before the text nodes inside it.
            foreach (var node in document.DocumentNode.Descendants())
            {
                // The count check adds no break for a paragraph that opens the text; for example,
                // "<p>A</p><p>B</p>" gives A, a newline, then B.
                if (node.Name == "br" || (node.Name == "p" && sections.Count > 0))
                    sections.Add(new StringSection { Text = "\n" });
                else if (node.Name == "a" || (node.NodeType == HtmlNodeType.Text && !node.Ancestors("a").Any()))
                    sections.Add(new StringSection { Text = Regex.Replace(HtmlEntity.DeEntitize(node.InnerText), @"\s+", " "), Link = node.Name == "a" ? node.GetAttributeValue("href", null) : null });
            }
            return sections;
        }

        public class StringSection
        {
            string text = null;
            string link = null;

            public string Text
            {
                get { return text; }
                set { text = value; }
            }

            public string Link
            {
                get { return link; }
                set { link = value; }
            }
        }
    }
}
