/*
 * Opens a park's detail through Repl as a user would, from the Search tab of a fresh install, and
 * drives its actions, gallery, viewer, alerts, PDF and video. Requests the app makes of the device
 * (share, map, phone, browser) land in DeviceRequests.Log, which the tests read. DetailRulesTests
 * instead builds the detail's view model directly, after setting HostSynchronizationContext so its
 * async work continues as on the main thread, and restores the previous context on dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using calsato.Data.Models;
using calsato.Data.Repository;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using calsato.DS;
using calsato.Controls;
using calsato.Host;
using calsato.Views.Misc;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    /// <summary>
    /// A park's detail opened from the Search tab as the host shows it, and what it opens.
    /// </summary>
    public class DetailTests
    {
        /// <summary>
        /// Collects what the Repl writes; the viewer test checks that no "[host]" line reached it.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Set by OpenPark, which each test calls first.
        /// </summary>
        Repl repl;

        /// <summary>
        /// A fresh install at the Search tab, the park's detail opened from its row.
        /// </summary>
        void OpenPark(string name)
        {
            AppStart.FreshInstall();
            var app = AppStart.Start();
            repl = new Repl(app, output);
            repl.Start();
            // The filter page opens over the map at every start; waiting for it means the parks
            // are in.
            AppStart.MapTabAtTheFilterPage(app);
            // the parks' notices come with the background refresh
            App.SyncParksDataTask.Wait(TimeSpan.FromMinutes(1));
            // The Search tab opens with the filter page on top; "back" shows the list of all six
            // parks.
            repl.Execute("tab 3");
            repl.Execute("back");
            Show("6 parks");
            Tap(name);
            Show("== " + name + " ==");
        }

        /// <summary>
        /// Prints the page again until it shows the text.
        /// </summary>
        void Show(string text)
        {
            // Reprints the page with empty commands for up to ten seconds, then asserts so a
            // failure shows the last screen.
            for (var end = DateTime.UtcNow.AddSeconds(10); !repl.Screen.Contains(text) && DateTime.UtcNow < end;) repl.Execute("");
            Assert.Contains(text, repl.Screen);
        }

        /// <summary>
        /// Runs the command on what the page prints as "[n] text", once the page shows it.
        /// </summary>
        void Tap(string text, string command = "tap {0}")
        {
            // Waits for a numbered control with this text; the first line starting with "[n] text"
            // is the one used.
            Show("] " + text);
            var line = repl.Screen.Replace("\r", "").Split('\n').Select(l => l.Trim()).First(l => Regex.IsMatch(l, @"^\[\d+\] " + Regex.Escape(text)));
            // The number fills "{0}": "swipe {0} left" on a line "[5] (swipe ...)" runs "swipe 5
            // left".
            repl.Execute(string.Format(command, Regex.Match(line, @"\d+").Value));
        }

        static bool Requested(string request)
        {
            // Locks the log itself, so the check cannot run while another holder of the same lock
            // is adding a request.
            lock (DeviceRequests.Log) return DeviceRequests.Log.Contains(request);
        }

        [Fact]
        public void AParksDetailShowsItsOverviewAddressFeesAmenitiesAndMap()
        {
            // The fields come from the stored park and the page is read as printed, so each
            // assertion is on text, with the fee and amenities matched across line breaks.
            OpenPark("Redwood Cove State Park");

            Assert.Contains("Redwood Cove protects a grove of old-growth coast redwoods", repl.Screen);
            Assert.Contains("1200 Coast Highway", repl.Screen);
            Assert.Contains("Fogport 95501", repl.Screen);
            Assert.Matches(@"Day Use: Vehicle\s+\$10\.00 per vehicle", repl.Screen);
            Assert.Matches(@"Amenities\s+Camping\s+Hiking\s+Fishing\s+Day Use", repl.Screen);
            // The static map's centre is written longitude first, then latitude.
            Assert.Contains("center=-124.0046,41.2132&zoom=9", repl.Screen);
        }

        [Fact]
        public void TheActionsSaveCheckInAndAskTheDeviceToShareRouteCallAndReserve()
        {
            OpenPark("Redwood Cove State Park");

            // Save stores a Saved row for the park and the button turns to remove; Check in stores
            // a Passport row dated today.
            Tap("Save");
            Show("Saved (remove)");
            Assert.Equal("Redwood Cove State Park", App.Connection.Table<Saved>().Single().ParkName);
            Tap("Check in");
            Show("Visited");
            Assert.Equal(DateTime.Today, App.Connection.Table<Passport>().Single(p => p.ParkName == "Redwood Cove State Park").VisitDate);

            // These four reach the device only as requests, each logged with its own format, so
            // the assertions read the log, not the pages.
            Tap("Share");
            Tap("Directions");
            Tap("Call");
            Tap("Reserve");
            Assert.True(Requested("share https://parks.example/redwood-cove [Redwood Cove State Park]"));
            Assert.True(Requested("map 41.2132,-124.0046 [Redwood Cove State Park, Driving]"));
            Assert.True(Requested("phone (707) 555-0101"));
            Assert.True(Requested("browser https://reserve.parks.example/redwood-cove"));
        }

        [Fact]
        public void TheGalleryListsTheParksImagesAndTheViewerStepsThroughThem()
        {
            OpenPark("Redwood Cove State Park");

            // The gallery lists each image by its caption; tapping one opens the viewer at that
            // image.
            Tap("Images");
            Show("== Images ==");
            Assert.Matches(@"\[\d+\] Trees over 300 feet tall\s+\[\d+\] Low tide in the cove", repl.Screen);
            Tap("Trees over 300 feet tall");
            Show("1 of 2");
            // Swiping left moves to the next image and swiping right to the one before.
            Tap("(swipe", "swipe {0} left");
            Show("2 of 2");
            Assert.Contains("Low tide in the cove", repl.Screen);
            Tap("(swipe", "swipe {0} right");
            Show("1 of 2");
            Assert.Contains("Trees over 300 feet tall", repl.Screen);
            // the progress ring goes once the image swiped to is in
            for (var end = DateTime.UtcNow.AddSeconds(10); DependencyService.Get<IAppActions>().ProgressRing && DateTime.UtcNow < end;) repl.Execute("");
            Assert.False(DependencyService.Get<IAppActions>().ProgressRing);
        }

        [Fact]
        public void TheViewerLaidOutOnTheScreenDropsItsLoadingLabelAndZoomsOnAPinch()
        {
            OpenPark("Redwood Cove State Park");
            Tap("Images");
            Show("== Images ==");
            Tap("Trees over 300 feet tall");
            Show("1 of 2");

            // the device lays the shown page out, which builds the gallery again
            var viewer = Assert.IsType<ParkImagePage>(repl.App.MainPage.Navigation.ModalStack.Last());
            viewer.Layout(new Rectangle(0, 0, 400, 800));
            repl.Execute("");
            Assert.Contains("1 of 2", repl.Screen);
            Assert.DoesNotContain("Loading Image Gallery", repl.Screen);

            // a pinch spreading the fingers to twice their distance, as the device reports it
            var zoom = (ZoomContainer)viewer.FindByName<View>("image").Parent;
            // The content needs a size for the pinch to scale about its centre.
            zoom.Content.Layout(new Rectangle(0, 0, 400, 300));
            var pinch = (IPinchGestureController)zoom.GestureRecognizers.OfType<PinchGestureRecognizer>().Single();
            // Points are relative to the view, so (0.5, 0.5) is its centre; a scale of 2 in one
            // step doubles the content.
            pinch.SendPinchStarted(zoom, new Point(0.5, 0.5));
            pinch.SendPinch(zoom, 2, new Point(0.5, 0.5));
            pinch.SendPinchEnded(zoom);
            Assert.Equal(2, zoom.Content.Scale);
            // about its centre, not pushed toward a corner
            Assert.Equal((0d, 0d), (zoom.Content.TranslationX, zoom.Content.TranslationY));
        }

        [Fact]
        public void AParkWithAnAlertShowsItsAlertPage()
        {
            OpenPark("Sandstone Bluffs State Beach");

            // the alerts button shows once the park's notices are looked up
            Show("] Alerts");
            // The Alerts button appears once the park's notices are looked up, and its page shows
            // the notice's title and message.
            Tap("Alerts");
            Show("Sandstone Bluffs is closed while the bluff trail and stairs are repaired.");
            Assert.Contains("Park closed after storm damage", repl.Screen);
        }

        [Fact]
        public void APdfDownloadOpensInDisplayPdf()
        {
            OpenPark("Redwood Cove State Park");

            Tap("Park Map");
            Show("== DisplayPdf ==");
            // The PDF is served under the base URL's "media/" path and shown in a web view through
            // a viewer link with the escaped PDF URL as a parameter.
            Assert.Contains("web: http://docs.google.com/gview?embedded=true&url=" + Uri.EscapeDataString(AppStart.Server.BaseUrl + "media/media.parks.example/redwood-cove/park-map.pdf"), repl.Screen);
            Tap("Back");
            Show("== Redwood Cove State Park ==");
        }

        [Fact]
        public void WithoutInternetTheVideoShowsTheNoNetworkNotice()
        {
            OpenPark("Redwood Cove State Park");
            try
            {
                // "none" makes the host report no network, so the video page shows the notice in
                // place of the video.
                Environment.SetEnvironmentVariable("CALSATO_NETWORK", "none");
                Tap("Video");
                Show("An internet connection is needed for this page.");
                Tap("Back");
                // Fees is on the detail, so this confirms Back returned to the park.
                Show("Fees");
            }
            finally
            {
                Environment.SetEnvironmentVariable("CALSATO_NETWORK", null);
            }
        }

        [Fact]
        public void TheViewerStaysAtTheFirstAndTheLastImage()
        {
            OpenPark("Redwood Cove State Park");
            Tap("Images");
            Show("== Images ==");
            Tap("Trees over 300 feet tall");
            Show("1 of 2");

            // At the first image a right swipe changes nothing, and at the last a second left
            // swipe stays at "2 of 2".
            Tap("(swipe", "swipe {0} right");
            Assert.Contains("1 of 2", repl.Screen);
            Tap("(swipe", "swipe {0} left");
            Tap("(swipe", "swipe {0} left");
            Show("2 of 2");
            // Neither swipe past an end printed a "[host]" line to the output.
            Assert.DoesNotContain("[host]", output.ToString());
        }
    }

    /// <summary>
    /// The rules under the detail, on its view model; its async work reports to the host as on
    /// the main thread.
    /// </summary>
    public class DetailRulesTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put back the context that was current before this test.
        /// </summary>
        readonly SynchronizationContext previous = SynchronizationContext.Current;

        /// <summary>
        /// A new instance is made for each test, so every test gets its own fresh install, a start
        /// through SendStart and its finished background sync, which stores the notices the alert
        /// test reads.
        /// </summary>
        public DetailRulesTests()
        {
            SynchronizationContext.SetSynchronizationContext(HostSynchronizationContext.Instance);
            AppStart.FreshInstall();
            AppStart.Start().SendStart();
            App.SyncParksDataTask.Wait(TimeSpan.FromMinutes(1));
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }

        /// <summary>
        /// Builds the detail's view model from the stored park with this code and loads it.
        /// </summary>
        static ParkDetailViewModel Open(string id)
        {
            var vm = new ParkDetailViewModel(App.Connection.GetParkByCode(id));
            vm.Load();
            // the detail looks up whether the park is saved 50 ms after it loads
            Thread.Sleep(200);
            return vm;
        }

        [Fact]
        public void SaveTogglesTheParksOwnRowOnly()
        {
            // Two parks are opened so the test can show that saving one leaves the other's row
            // alone.
            var redwood = Open("101");
            var granite = Open("102");

            redwood.AddToSavedCommand.Execute(null);
            EventsTests.Until(() => redwood.IsSaved);
            granite.AddToSavedCommand.Execute(null);
            EventsTests.Until(() => granite.IsSaved);
            Assert.Equal(2, App.Connection.Table<Saved>().Count());

            // A second save on the same park removes its row, leaving only the other park's.
            redwood.AddToSavedCommand.Execute(null);
            EventsTests.Until(() => !redwood.IsSaved);
            Assert.Equal("Granite Lake State Recreation Area", App.Connection.Table<Saved>().Single().ParkName);
        }

        [Fact]
        public void AParksAlertIsItsNoticesThatHaveNotEnded()
        {
            // Sandstone Bluffs has a notice that has not ended, Oak Hollow has none.
            var bluffs = Open("103");
            var oak = Open("104");
            Assert.True(bluffs.HasAlerts);
            Assert.Contains("Park closed after storm damage", bluffs.Park.Alert);
            Assert.False(oak.HasAlerts);

            // A notice tagged with Oak Hollow's id that ended a day ago; reloading the park leaves
            // its alert null, since ended notices are left out.
            NoticesRepo.SaveNotices(App.Connection, new[] { new Notices { Uuid = "ended", Title = "Old closure", Message = "Closed last year.", Tags = new List<string> { "104" }, End = DateTime.Now.AddDays(-1) } });
            DBHelper.LoadFiltered(oak.Park);
            Assert.Null(oak.Park.Alert);
        }
    }
}
