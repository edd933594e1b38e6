/*
 * Drives the app through Repl, which prints the shown page as text with each control numbered
 * "[n]" and takes commands such as "tab n", "tap n", "type n text" and "back". Each BrowseTests
 * case starts with StartAtTheFilterPage, waits with Show and acts with Tap, which turns a printed
 * label into its number. BrowseRulesTests skips the pages and calls the sync, the near-me search,
 * the list view model and the filter code directly. The device location comes from the
 * process-wide CALSATO_LOCATION variable, so each test that sets it clears it again in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel;
using calsato.Host;
using calsato.Utility;
using calsato.Views;
using calsato.Views.Misc;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    /// <summary>
    /// Browsing as a user does it: the map, the Near me and Search tabs, and the filter page, read
    /// off what Repl prints.
    /// </summary>
    public class BrowseTests
    {
        /// <summary>
        /// Collects what the Repl writes while it runs; the tests here read the page through
        /// repl.Screen instead.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Set by StartAtTheFilterPage, which every test calls first; until then it is null and
        /// Show or Tap would throw.
        /// </summary>
        Repl repl;

        /// <summary>
        /// A fresh install started as the host starts it: the map tab fetches the parks and opens
        /// the filter page over the map.
        /// </summary>
        void StartAtTheFilterPage()
        {
            // Waits for the previous start's background sync, then gives a new device folder and
            // no signed-in user.
            AppStart.FreshInstall();
            // Checked filters are not kept in the device folder, so those a previous test checked
            // would still narrow the parks here.
            FiltersUtil.ClearFilters();
            var app = AppStart.Start();
            repl = new Repl(app, output);
            // The page must be running before anything is read from repl.Screen or a command is
            // executed.
            repl.Start();
            // the filter page comes once the parks are in; selecting the shown tab lets it appear
            AppStart.MapTabAtTheFilterPage(app);
            // Tabs are counted from 1 here, so "tab 1" is the map tab, the first child of the
            // tabbed page.
            repl.Execute("tab 1");
            // A switch printed as off is a line only the filter page shows, so this confirms the
            // filter page is shown and none of its switches is on.
            Show("] switch: off");
        }

        /// <summary>
        /// Prints the page again until it shows the text.
        /// </summary>
        void Show(string text)
        {
            // An empty command only prints the page again; this spins until the text shows or ten
            // seconds pass, and the assertion then fails with the screen as it last printed.
            for (var end = DateTime.UtcNow.AddSeconds(10); !repl.Screen.Contains(text) && DateTime.UtcNow < end;) repl.Execute("");
            Assert.Contains(text, repl.Screen);
        }

        /// <summary>
        /// Taps what the shown page prints as "[n] text", or the control printed just above text,
        /// once the page shows it.
        /// </summary>
        void Tap(string text, bool above = false)
        {
            // With above the text itself is awaited, since it is a plain label; otherwise the "] "
            // prefix makes sure it is a numbered control.
            Show(above ? text : "] " + text);
            // Carriage returns are dropped and lines trimmed, so indentation of nested controls
            // does not break the matches below.
            var lines = repl.Screen.Replace("\r", "").Split('\n').Select(l => l.Trim()).ToList();
            // For above the line must equal the text exactly and the control is the line before
            // it, as with a checkbox printed over its "Camping" label; otherwise the line must
            // start with "[n] " and the escaped text, so a prefix such as "pin: " and a park name
            // matches the whole pin line.
            var at = lines.FindIndex(l => above ? l == text : Regex.IsMatch(l, @"^\[\d+\] " + Regex.Escape(text)));
            // The first run of digits is the control's number: a line "[7] Apply" runs "tap 7".
            repl.Execute("tap " + Regex.Match(lines[above ? at - 1 : at], @"\d+").Value);
        }

        /// <summary>
        /// Apply leaves the filter page with no filters, so the map shows a pin for each of the six
        /// parks, and a pin line carries name, address and open state.
        /// </summary>
        [Fact]
        public void TheMapHasAPinPerParkAndAPinOpensTheParksDetail()
        {
            StartAtTheFilterPage();
            Tap("Apply");

            Show("map: 6 pins");
            Assert.Contains("6 parks", repl.Screen);
            Assert.Contains("pin: Redwood Cove State Park | 1200 Coast Highway, Fogport | open", repl.Screen);

            Tap("pin: Redwood Cove State Park");
            Show("== Redwood Cove State Park ==");
            // The tapped pin opens the detail through the passport detail view model, whose
            // current park is the one with id 101.
            Assert.Equal("101", PassportParkDetailVM.Instance.CurrentPark.Id);
        }

        /// <summary>
        /// "tab 3" opens the Search tab with the filter page over its list and "back" reveals the
        /// list of all six parks.
        /// </summary>
        [Fact]
        public void SearchNarrowsTheListAndItsCountAndARowOpensItsPark()
        {
            StartAtTheFilterPage();
            repl.Execute("tab 3");
            repl.Execute("back");
            Show("6 parks");

            // Control 1 is the search box; upper case text still matches, and the counter turns
            // singular at one park.
            repl.Execute("type 1 LAKE");
            Show("1 park");
            Assert.DoesNotContain("Redwood Cove", repl.Screen);

            Tap("Granite Lake State Recreation Area");
            Show("== Granite Lake State Recreation Area ==");
        }

        /// <summary>
        /// About 10 km is about 6.2 miles, so the nearest row shows 6.x mi; only parks within the
        /// set distance are listed, nearest first.
        /// </summary>
        [Fact]
        public void NearMeListsTheNearestParksFirstAndWithoutALocationShowsTheLocationAlert()
        {
            StartAtTheFilterPage();
            try
            {
                // Between Oak Hollow (about 10 km) and Granite Lake (about 80 km); the rest are far.
                Environment.SetEnvironmentVariable("CALSATO_LOCATION", "38.70,-120.90");
                repl.Execute("tab 2");
                Show("2 parks");
                // Only the park rows carry a distance in miles, so the other lines of the page
                // drop out here.
                var rows = repl.Screen.Replace("\r", "").Split('\n').Where(l => l.Contains(" mi")).ToList();
                Assert.Equal(2, rows.Count);
                Assert.Matches(@"Oak Hollow State Historic Park \| 6\.\d mi", rows[0]);
                Assert.Contains("Granite Lake State Recreation Area", rows[1]);

                // moved to the desert: all the parks are searched again, and Desert Springs is near
                Environment.SetEnvironmentVariable("CALSATO_LOCATION", "33.26,-116.41");
                // Tapping Near me again reads the location anew and searches all parks, not just
                // the two shown, which is how the desert park is found.
                Tap("Near me");
                Show("1 park");
                Assert.Contains("Desert Springs State Park", repl.Screen);

                Tap("All parks");
                Show("6 parks");

                // With no location at all Near me shows the location alert page instead of a list.
                Environment.SetEnvironmentVariable("CALSATO_LOCATION", null);
                Tap("Near me");
                Show("== LocationAlert ==");
            }
            finally
            {
                // Cleared again even when an assertion fails, since the variable is process-wide
                // and later tests must see no location.
                Environment.SetEnvironmentVariable("CALSATO_LOCATION", null);
            }
        }

        /// <summary>
        /// The map gets the same Near me search as the list: each tap searches every park from the
        /// current location, and All parks puts all six pins back.
        /// </summary>
        [Fact]
        public void NearMeOnTheMapSearchesAllParksFromEachSpotAndAllParksShowsThemAgain()
        {
            StartAtTheFilterPage();
            try
            {
                Tap("Apply");
                Show("map: 6 pins");
                Environment.SetEnvironmentVariable("CALSATO_LOCATION", "38.70,-120.90");
                Tap("Near me");
                Show("map: 2 pins");

                Environment.SetEnvironmentVariable("CALSATO_LOCATION", "33.26,-116.41");
                Tap("Near me");
                Show("map: 1 pins");
                Assert.Contains("pin: Desert Springs State Park", repl.Screen);

                Tap("All parks");
                Show("map: 6 pins");
            }
            finally
            {
                Environment.SetEnvironmentVariable("CALSATO_LOCATION", null);
            }
        }

        /// <summary>
        /// The map's marker message, as a tapped marker sends it.
        /// </summary>
        void Marker(string id)
        {
            // Sends the map's marker message with a FilterAlertPopup as sender, the type the
            // subscription is keyed on, then prints the page again so the result shows.
            MessagingCenter.Send(new FilterAlertPopup(), "MapActivateMarker", id);
            repl.Execute("");
        }

        [Fact]
        public void ASampleUnitMarkerOpensOnlyTheNotSupportedPageAndAFailedMarkerClosesTheTopPage()
        {
            // only this start's map takes the markers
            MessagingCenter.Unsubscribe<FilterAlertPopup, string>("AppContext", "MapActivateMarker");
            StartAtTheFilterPage();
            Tap("Apply");
            Show("map: 6 pins");

            // Id 900 is a sample unit, which opens the not-supported page rather than a park.
            Marker("900");
            Show("== ParksNotSupport ==");

            // 101 is in neither marker id list, so its lookup fails
            Marker("101");
            // The failed lookup closes the top page, so the map with its six pins is shown again.
            Show("map: 6 pins");
        }

        /// <summary>
        /// The "Camping" label is printed under its checkbox, hence Tap with above; checking it
        /// leaves the four parks with that amenity on the map.
        /// </summary>
        [Fact]
        public void ACheckedFilterNarrowsTheMapAndTheListAndClearShowsAllAgain()
        {
            StartAtTheFilterPage();
            Tap("Camping", above: true);
            Show("1 filters checked");
            Tap("Apply");
            Show("map: 4 pins");

            // With a filter checked, the Search tab opens on the filter page, where Clear Filters
            // and Apply bring back all six parks.
            repl.Execute("tab 3");
            Show("== Filters ==");
            Tap("Clear Filters");
            Tap("Apply");
            Show("map: 6 pins");
            repl.Execute("tab 3");
            Show("6 parks");
        }
    }

    /// <summary>
    /// The browsing rules checked on the utilities and view models directly, without Repl, so
    /// nothing waits on printed pages.
    /// </summary>
    public class BrowseRulesTests
    {
        /// <summary>
        /// A fresh install with the stand-in server's parks stored and no filters loaded.
        /// </summary>
        static async Task StartWithParks()
        {
            // A new device folder and a start without a Repl; only the app's static state is
            // needed here.
            AppStart.FreshInstall();
            AppStart.Start();
            // Filters are cleared after the start, so the parks come back unfiltered from the sync
            // below.
            FiltersUtil.ClearFilters();
            // Awaited in full, so the parks are stored before any assertion; the token source is
            // never cancelled.
            await App.GeneralSync.SyncAll(new CancellationTokenSource());
        }

        [Fact]
        public async Task NearMeKeepsTheParksWithinTheSetDistanceNearestFirst()
        {
            await StartWithParks();
            try
            {
                // Oak Hollow (104) is about 37 km away, Granite Lake (102) about 52 km, the rest far.
                Environment.SetEnvironmentVariable("CALSATO_LOCATION", "38.75,-120.6");
                var near = await NearMeUtil.GetParksNearMe();
                Assert.Equal(new[] { "104", "102" }, near.Select(p => p.Id));
                Assert.InRange(near[0].DistanceInMiles.Value, 22, 23.5);

                ConfigurationManager.CurrentConfig.max_kms = 40;
                Assert.Equal(new[] { "104" }, (await NearMeUtil.GetParksNearMe()).Select(p => p.Id));
            }
            finally
            {
                Environment.SetEnvironmentVariable("CALSATO_LOCATION", null);
                // The distance is kept as a preference named after the property; removing it gives
                // later tests the default distance again.
                Xamarin.Essentials.Preferences.Remove(nameof(ConfigurationManager.CurrentConfig.max_kms));
            }
        }

        [Fact]
        public async Task WithoutAFixTheUsersPositionIsNoLocation()
        {
            await StartWithParks();
            Assert.Equal(new Xamarin.Forms.Maps.Position(0, 0), await NearMeUtil.GetPositionFromLocation());
        }

        [Fact]
        public async Task SearchMatchesNameAmenityOrCityInAnyCaseAndSaysWhenNothingMatches()
        {
            await StartWithParks();
            var list = new TabListViewModel();
            list.Refresh();
            // Setting SearchText filters the list at once; the result joins the shown names and
            // the counter, split by " / ".
            string Shown(string text)
            {
                list.SearchText = text;
                return string.Join(", ", list.Parks.Select(p => p.Name)) + " / " + list.ParkCounter;
            }

            Assert.Equal("Granite Lake State Recreation Area / 1 park", Shown("GRANITE"));
            Assert.Equal("Desert Springs State Park / 1 park", Shown("equestrian"));
            Assert.Equal("Pelican Point State Beach, Sandstone Bluffs State Beach / 2 parks", Shown("Beach"));
            Assert.Equal("Pelican Point State Beach / 1 park", Shown("harbor bay"));
            Assert.Equal("No parks listed. / ", Shown("volcano"));
        }

        [Fact]
        public async Task FiltersMatchTheParksOfAnyCheckedFilterAndClearingShowsAllParks()
        {
            await StartWithParks();
            // Filters load in the background, so the loop waits up to ten seconds for the checkbox
            // group to be filled.
            FiltersUtil.RetrieveFilters();
            for (var end = DateTime.UtcNow.AddSeconds(10); App.CheckboxFilters.Count == 0 && DateTime.UtcNow < end;) Thread.Sleep(50);
            var page = new FiltersPageVM();
            page.Refresh();
            // Looks an id up in all three groups; Single throws when the id is missing or occurs
            // more than once.
            FilterGroupJson Filter(string id) => App.SwitchFilters1.Concat(App.SwitchFilters2).Concat(App.CheckboxFilters).Single(f => f.Id == id);
            // Sorted, so the ids compare as a set whatever order the filtering leaves.
            string[] Parks() => DataService.Parks.Select(p => p.Id).OrderBy(id => id).ToArray();

            // a switch (an amenity) and a checkbox (a park's unit): the parks of either
            Filter("Camping").IsChecked = true;
            Filter("Mill Visitor Center").IsChecked = true;
            // ChangeCommand applies the checked filters and BackCommand leaves the page, after
            // which FilterCount counts the checked ones.
            page.ChangeCommand.Execute(null);
            page.BackCommand.Execute(null);
            Assert.Equal(2, page.FilterCount);
            Assert.Equal(new[] { "101", "102", "104", "105", "106" }, Parks());

            // the passport's parks, with no visits: none
            page.ClearCommand.Execute(null);
            // A fresh install has no visits, so the passport filter matches no park and the page
            // says so.
            Filter("my-passport").IsChecked = true;
            page.ChangeCommand.Execute(null);
            Assert.True(page.NoMatchingParks);

            page.ClearCommand.Execute(null);
            page.ChangeCommand.Execute(null);
            page.BackCommand.Execute(null);
            Assert.Equal(0, page.FilterCount);
            Assert.False(page.HasFilters);
            Assert.Equal(6, Parks().Length);
        }

        [Fact]
        public void StoredFiltersKeepTheItemsOfEveryGroup()
        {
            AppStart.FreshInstall();
            Xamarin.Essentials.Preferences.Set(Constants.FILTERS_TOKEN, "[{\"type\":\"switch\",\"items\":[{\"id\":\"camping\"}]},{\"type\":\"checkbox\",\"items\":[{\"id\":\"mill\"}]}]");

            FiltersUtil.LoadFilters();

            Assert.Equal(new[] { "camping", "mill" }, Parks.ParkFilters.AssetTypes.Select(i => i.Id));
        }
    }
}
