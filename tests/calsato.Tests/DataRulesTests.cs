/*
 * Checks the data layer under the park sync without pages: Flurl's HttpTest answers four
 * parks-list calls in turn to show how each answer maps to a result status, two converters read
 * the same field from two JSON shapes, and park equality is tested. Only the first test starts the
 * app; the others work on the models alone.
 */
using System;
using System.Threading;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel;
using Flurl.Http.Testing;
using Newtonsoft.Json;
using Xunit;

namespace calsato.Tests
{
    /// <summary>
    /// The rules the park-data sync rests on: how a pull's answer becomes a result, the JSON
    /// converters of the models, and content equality of stored rows.
    /// </summary>
    public class DataRulesTests
    {
        /// <summary>
        /// Queued answers are used in call order: a park list gives OK with the parsed file, an
        /// empty array gives NoItems, 304 counts as OK, and the timeout gives Error.
        /// </summary>
        [Fact]
        public async System.Threading.Tasks.Task PullResultFollowsTheAnswer()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            using (var http = new HttpTest())
            {
                http.RespondWith("{\"parks\":[{\"id\":\"1\",\"title\":\"Anza\"}]}")
                    .RespondWith("[]")
                    .RespondWith("", 304)
                    .SimulateTimeout();

                var items = await App.GeneralRS.ParksList(new CancellationTokenSource());
                var none = await App.GeneralRS.ParksList(new CancellationTokenSource());
                var notModified = await App.GeneralRS.ParksList(new CancellationTokenSource());
                var failed = await App.GeneralRS.ParksList(new CancellationTokenSource());

                Assert.Equal(ResultValue.Status.OK, items.status);
                Assert.Equal("Anza", Assert.Single(((ParksFile)items.Data).ParkData).Name);
                Assert.Equal(ResultValue.Status.NoItems, none.status);
                Assert.Equal(ResultValue.Status.OK, notModified.status);
                Assert.Equal(ResultValue.Status.Error, failed.status);
                // A timeout has no HTTP answer, yet the result carries 503 as its status code.
                Assert.Equal(503, failed.statusCode);
                Assert.False(failed.IsNoError());
            }
        }

        [Fact]
        public void IntDateTimeConverterReadsMillisecondsAsNumberOrDateText()
        {
            // The same millisecond count read as a JSON number and inside the "/Date(...)/" text
            // form gives one and the same UTC time.
            var number = JsonConvert.DeserializeObject<ParkPass>("{\"modified\":1520510188176}");
            var text = JsonConvert.DeserializeObject<ParkPass>("{\"modified\":\"/Date(1520510188176)/\"}");

            Assert.Equal(new DateTime(2018, 3, 8, 11, 56, 28, 176, DateTimeKind.Utc), number.Modified);
            Assert.Equal(number.Modified, text.Modified);
        }

        [Fact]
        public void AccessPageTextConverterReadsTextOrPageObject()
        {
            // The accessibility page may be plain text or an object; from the object only its text
            // is kept and the title is dropped.
            var text = JsonConvert.DeserializeObject<Parks>("{\"accessibility_page\":\"Ramps at the visitor center\"}");
            var page = JsonConvert.DeserializeObject<Parks>("{\"accessibility_page\":{\"title\":\"Access\",\"text\":\"Paved trail\"}}");

            Assert.Equal("Ramps at the visitor center", text.AccessibilityPage);
            Assert.Equal("Paved trail", page.AccessibilityPage);
        }

        [Fact]
        public void ParksAreEqualByStoredContent()
        {
            // Equality compares the stored fields: amenities are not among them, so same equals
            // stored, while a changed name breaks equality and null is never equal.
            var stored = new Parks { Id = "1", Name = "Anza", Latitude = 33.2 };
            var same = new Parks { Id = "1", Name = "Anza", Latitude = 33.2, Amenities = new System.Collections.Generic.List<string> { "camping" } };
            var renamed = new Parks { Id = "1", Name = "Anza-Borrego", Latitude = 33.2 };

            Assert.True(stored.Equals(same));
            Assert.False(stored.Equals(renamed));
            Assert.False(stored.Equals(null));
        }
    }
}
