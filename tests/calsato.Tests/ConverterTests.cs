using System.Linq;
using calsato.Converters;
using calsato.Data.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    public class ConverterTests
    {
        static object To(IValueConverter converter, object value) => converter.Convert(value, null, null, null);

        static object Back(IValueConverter converter, object value) => converter.ConvertBack(value, null, null, null);

        [Fact]
        public void HtmlLabelSplitsTextFromLinksAndATappedLinkOpensTheBrowser()
        {
            var text = (FormattedString)To(new HtmlLabelConverter(), "<p>Call  or <a href=\"https://parks.example/map\">see the <b>map</b></a> &amp; more.</p><p>Open<br>daily</p>");

            Assert.Equal(new[] { "Call or ", "see the map", " & more.", "\n", "Open", "\n", "daily" }, text.Spans.Select(s => s.Text));
            Assert.Single(text.Spans.Where(s => s.GestureRecognizers.Any()));
            var tap = (TapGestureRecognizer)text.Spans[1].GestureRecognizers.Single();
            tap.Command.Execute(tap.CommandParameter);
            Assert.Equal("browser https://parks.example/map", DeviceRequests.Log.Last());
        }

        [Fact]
        public void DownloadStatusImgShowsOneImagePerStatusAndNoneForOthers()
        {
            var statuses = new[] { 0, Downloads.STATUS_NOT_DOWNLOADED, Downloads.STATUS_DOWNLOADED, Downloads.STATUS_DOWNLOADING, Downloads.STATUS_WEB_ONLY, 5 };

            var files = statuses.Select(s => (To(new DownloadStatusImgConverter(), s) as FileImageSource)?.File);

            Assert.Equal(new[] { null, "download_icon", "downloaded_icon", "downloading_icon", "web_icon", null }, files);
        }

        [Fact]
        public void ParkConvertersFindStoredParksByIdAndPlaceThemByName()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            Assert.Null(To(new ParkNameConverter(), "b"));
            Assert.Equal(-1, To(new ParkIdToTabIndexConverter(), "b"));

            App.Connection.InsertAll(new[]
            {
                new Parks { Id = "b", Name = "Bastrop" },
                new Parks { Id = "a", Name = "Caddo Lake", Short = "Caddo" },
                new Parks { Id = "c", Name = "Abilene" },
            });

            Assert.Equal("Bastrop", To(new ParkNameConverter(), "b"));
            Assert.Equal("a", Back(new ParkNameConverter(), "Caddo Lake"));
            Assert.Equal(new[] { "Caddo", "Bastrop" }, new[] { "a", "b" }.Select(id => To(new ParkShortNameConverter(), id)));
            Assert.Equal(new object[] { 2, 3 }, new[] { "b", "a" }.Select(id => To(new ParkIdToIndexPlusOneConverter(), id)));
            Assert.Equal(new[] { "c", null }, new[] { 1, 4 }.Select(place => Back(new ParkIdToIndexPlusOneConverter(), place)));
        }
    }
}
