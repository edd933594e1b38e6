/*
 * Builds a park's events page and an event's detail through their pages and reads their view
 * models, which load from the parks server in the background. Until polls for each load, up to ten
 * seconds. Tests that change the server's events restore them in a finally block, since the server
 * is shared by every test in the process; one test swaps in Flurl's HttpTest to answer with its
 * own event pages.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using calsato.Server;
using calsato.Views.Menu;
using Flurl.Http.Testing;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    /// <summary>
    /// A park's events page, an event's page and the saved events page, as the app opens them.
    /// </summary>
    public class EventsTests
    {
        /// <summary>Waits for the app's async loads (HTTP to the stand-in), at most ten seconds.</summary>
        internal static void Until(Func<bool> done)
        {
            // 200 checks 50 ms apart is ten seconds; the last check is asserted, so a load still
            // missing fails the test.
            for (var i = 0; i < 200 && !done(); i++) Thread.Sleep(50);
            Assert.True(done());
        }

        static EventListVM OpenEvents(string parkTag)
        {
            // The park is found by its tag in the server's data; the page needs only its id and
            // name.
            var park = AppStart.Server.Data.GetPark(parkTag);
            // Creating the page creates its view model and starts loading the events; Events stays
            // null until that load ends.
            var vm = (EventListVM)new EventList(new Parks { Id = park.Id, Name = park.Name }).BindingContext;
            Until(() => vm.Events != null);
            return vm;
        }

        static EventDetailVM OpenDetail(App app, EventListVM list, string title)
        {
            // Months are groups of events; the first event with this title across all groups is
            // the one opened.
            list.DetailCommand.Execute(list.Events.SelectMany(g => g).First(e => e.Title == title));
            // The detail is pushed as a modal; the last such page is the one just opened.
            var vm = (EventDetailVM)app.MainPage.Navigation.ModalStack.OfType<EventDetail>().Last().BindingContext;
            // the description is the last part read from the event's page
            Until(() => vm.HtmlText != null);
            return vm;
        }

        [Fact]
        public void AParksEventsAreListedByMonthWithTitleDateAndTime()
        {
            AppStart.FreshInstall();
            AppStart.Start();

            var vm = OpenEvents("redwood-cove");

            // Events are grouped by month in date order; here one, two and one event.
            Assert.Equal(new[] { "January 2027", "February 2027", "March 2027" }, vm.Events.Select(g => g.MonthYear));
            Assert.Equal(new[] { 1, 2, 1 }, vm.Events.Select(g => g.Count));
            var walk = vm.Events[0][0];
            Assert.Equal("Redwood Ecology Walk", walk.Title);
            Assert.Contains("2027", walk.datestr);
            // The time is formatted in the current culture's short time, as the list shows it.
            Assert.Contains(new DateTime(2027, 1, 9, 10, 0, 0).ToString("t"), walk.datestr);
            Assert.False(vm.IsEmpty);
        }

        [Fact]
        public void AnEventsDetailIsReadFromItsPageAndListsItsRecurringDates()
        {
            AppStart.FreshInstall();
            var app = AppStart.Start();
            var list = OpenEvents("redwood-cove");

            var vm = OpenDetail(app, list, "Campfire Program");

            Assert.Equal("Campfire Program", vm.Title);
            // Date and the start and end times come from the event's page; IsMultipleDates means
            // the event recurs.
            Assert.Equal("Saturday, February 13, 2027, 7:00 PM - 8:30 PM", vm.WhenDate);
            Assert.True(vm.IsMultipleDates);
            Assert.Equal("Redwood Cove amphitheater", vm.LocationName);
            Assert.Equal("https://parks.example/redwood-cove", vm.UrlLocation);
            Assert.Equal("https://maps.parks.example/?q=41.2132,-124.0046", vm.UrlMap);
            Assert.Equal("Redwood Cove State Park", vm.ContactName);
            Assert.Equal("(707) 555-0101", vm.ContactPhone);
            Assert.Equal("interpretation@redwood-cove.parks.example", vm.ContactEmail);
            Assert.Equal(AppStart.Server.BaseUrl + "events/redwood-campfire.ics", vm.CalendarDownloadUrl);
            Assert.Equal("<p>Stories and songs at the amphitheater.</p>", vm.HtmlText);

            vm.DateListCommand.Execute(null);
            var dates = Assert.IsType<EventDates>(app.MainPage.Navigation.ModalStack.Last());
            // The dates page lists one child for each of the three dates.
            Assert.Equal(3, ((StackLayout)((ScrollView)dates.Content).Content).Children.Count);

            vm.ViewLocationCommand.Execute(null);
            vm.EmailCommand.Execute(null);
            // Both commands reach the device only as requests, so the last two log entries are the
            // map link in the browser and an email with no further fields.
            Assert.Equal(new[] { "browser " + vm.UrlMap, "email " + vm.ContactEmail + " []" }, DeviceRequests.Log.Skip(DeviceRequests.Log.Count - 2));

            // Add to calendar: the event's calendar file is stored on the device
            var calendar = DependencyService.Get<calsato.DS.IFileService>().GetLocalFilePath("redwood-campfire.ics", "downloads");
            vm.DownloadCalendarCommand.Execute(null);
            // The download runs in the background, so the test waits until the file holds the
            // event's summary line.
            Until(() => File.Exists(calendar) && File.ReadAllText(calendar).Contains("SUMMARY:Campfire Program"));
        }

        [Fact]
        public void EventsAreGroupedPerMonthOfEachYearAndAParkWithoutEventsShowsNone()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            try
            {
                // An event in a later year gets its own month group after the others, so groups
                // are keyed by month and year together.
                AppStart.Server.Data.AddEvent(new EventRecord { Park = "101", Title = "New Year Hike", Start = new DateTime(2028, 1, 1, 9, 0, 0), End = new DateTime(2028, 1, 1, 11, 0, 0), Url = "https://parks.example/events/new-year-hike" });
                // With no events at all the park's list is empty and IsEmpty is true.
                AppStart.Server.Data.RemoveEvents(e => e.Park == "102");

                var redwood = OpenEvents("redwood-cove");
                var granite = OpenEvents("granite-lake");

                Assert.Equal(new[] { "January 2027", "February 2027", "March 2027", "January 2028" }, redwood.Events.Select(g => g.MonthYear));
                Assert.Empty(granite.Events);
                Assert.True(granite.IsEmpty);
            }
            finally
            {
                // Puts the server's events back, since later tests expect its original data.
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public void AnEventPageWithoutADescriptionStillGivesItsOtherSectionsAndAMissingPageGivesNone()
        {
            AppStart.FreshInstall();
            var app = AppStart.Start();
            try
            {
                // An event whose page has no description section.
                AppStart.Server.Data.AddEvent(new EventRecord { Park = "104", Title = "Open Mill", Start = new DateTime(2027, 5, 1, 10, 0, 0), End = new DateTime(2027, 5, 1, 12, 0, 0), Url = "https://parks.example/events/open-mill" });
                var list = OpenEvents("oak-hollow");

                var plain = OpenDetail(app, list, "Open Mill");
                // Points at a page the server does not have, so nothing is read from it beyond
                // what the event itself holds.
                var gone = new EventDetailVM { Event = new Data.Models.Generic.Event { Title = "Gone", Start = new DateTime(2027, 5, 2), Url = AppStart.Server.BaseUrl + "events/gone" } };
                gone.Init();
                gone.Refresh();
                // There is no value to wait for on the missing page, so the test gives its load
                // half a second.
                Thread.Sleep(500);

                // Empty, not null: the page was read but held no description, while its other
                // sections still came through.
                Assert.Equal("", plain.HtmlText);
                Assert.False(plain.IsMultipleDates);
                Assert.Equal("Oak Hollow State Historic Park", plain.ContactName);
                Assert.NotNull(plain.UrlMap);
                // The title comes from the event, so it stays while the page's sections are null.
                Assert.Equal("Gone", gone.Title);
                Assert.Null(gone.ContactName);
                Assert.Null(gone.HtmlText);
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public void ALocationHeadingWithoutALinkOrHrefStillGivesTheContact()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            // HttpTest answers every request here, so each pass queues the one event page its
            // Refresh reads.
            using (var http = new HttpTest())
            {
                // A location heading as plain text and as a link with no href.
                foreach (var heading in new[] { "Mill yard", "<a>Mill yard</a>" })
                {
                    http.RespondWith("<div class=\"location-details\"><h4>" + heading + "</h4></div><div class=\"footer-last\"><h6>Oak Hollow State Historic Park</h6></div>");
                    var vm = new EventDetailVM { Event = new Data.Models.Generic.Event { Title = "Open Mill", Start = new DateTime(2027, 5, 1), Url = AppStart.Server.BaseUrl + "events/open-mill" } };
                    vm.Init();
                    vm.Refresh();
                    // The contact comes from the footer's h6 even when the location heading gives
                    // no link, and UrlLocation stays null.
                    Until(() => vm.ContactName != null);

                    Assert.Equal("Oak Hollow State Historic Park", vm.ContactName);
                    Assert.Null(vm.UrlLocation);
                }
            }
        }
    }
}
