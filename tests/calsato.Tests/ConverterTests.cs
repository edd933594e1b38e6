/*
 * Checks that the HTML label converter turns paragraphs, line breaks, entities and links into
 * spans, and that only the link span opens the browser when tapped.
 */
using System.Linq;
using calsato.Converters;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// Converts with no target type, parameter or culture.
        /// </summary>
        static object To(IValueConverter converter, object value) => converter.Convert(value, null, null, null);

        [Fact]
        public void HtmlLabelSplitsTextFromLinksAndATappedLinkOpensTheBrowser()
        {
            // Nested tags inside the link flatten into one span, "&amp;" is decoded, the double
            // space collapses to one, and each paragraph end or "<br>" becomes a "\n" span.
            var text = (FormattedString)To(new HtmlLabelConverter(), "<p>Call  or <a href=\"https://parks.example/map\">see the <b>map</b></a> &amp; more.</p><p>Open<br>daily</p>");

            Assert.Equal(new[] { "Call or ", "see the map", " & more.", "\n", "Open", "\n", "daily" }, text.Spans.Select(s => s.Text));
            Assert.Single(text.Spans.Where(s => s.GestureRecognizers.Any()));
            var tap = (TapGestureRecognizer)text.Spans[1].GestureRecognizers.Single();
            // Runs the tap's command with its own parameter, as a tap would; the device logs it as
            // a browser request.
            tap.Command.Execute(tap.CommandParameter);
            Assert.Equal("browser https://parks.example/map", DeviceRequests.Log.Last());
        }
    }
}
