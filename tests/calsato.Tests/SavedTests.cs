/*
 * Tests the Saved tab by driving the app through a text REPL. The tests save, choose, remove and
 * reserve parks, and sync saved parks with the in-process server's favorites. StartAtMyParks must
 * run first in each test because it sets the shared repl field that Show, Tap and Choose read.
 * Show, Tap and Until poll for up to 15 seconds. Show also re-executes "tab 5" so the Saved page
 * renders again. Assertions check both the printed screen and the local Saved table, and tests
 * that change server data reset it in finally so the next test starts empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Repository;
using calsato.Data.ViewModel;
using calsato.Host;
using calsato.Server;
using calsato.Utility;
using calsato.Views.Menu;
using Xamarin.Essentials;
using Xunit;

namespace calsato.Tests
{
    public class SavedTests
    {
        /// <summary>
        /// These names must match parks in the synced data, since Park uses First and throws when
        /// no park has the name.
        /// </summary>
        const string Redwood = "Redwood Cove State Park";
        const string Granite = "Granite Lake State Recreation Area";
        const string Oak = "Oak Hollow State Historic Park";

        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Null until StartAtMyParks runs; each test creates a new one over a fresh install.
        /// </summary>
        Repl repl;

        /// <summary>
        /// A fresh install, signed out, showing the Saved tab once the parks are in.
        /// </summary>
        void StartAtMyParks()
        {
            AppStart.FreshInstall();
            // Signed out but not a visitor, so Reserve first shows the create-account popup.
            Settings.AsVisitor = false;
            repl = new Repl(AppStart.Start(), output);
            repl.Start();
            // The bool from Wait is ignored: if the park sync takes longer than a minute, the test
            // goes on and a later Show fails on its timeout instead.
            App.SyncParksDataTask.Wait(TimeSpan.FromMinutes(1));
            // Saved is the fifth of the five tabs that StartTests checks, so tab numbers start at
            // 1.
            repl.Execute("tab 5");
        }

        /// <summary>
        /// Settles the shown pages again (the tab shows anew) until the screen has the text.
        /// </summary>
        void Show(string text)
        {
            // Re-executing "tab 5" also brings the Saved tab back after a test switched to tab 1,
            // which is how a page shows anew. The loop stops early once the text appears, and the
            // assertion after it fails with the last screen.
            for (var end = DateTime.UtcNow.AddSeconds(15); !repl.Screen.Contains(text) && DateTime.UtcNow < end; Thread.Sleep(100)) repl.Execute("tab 5");
            Assert.Contains(text, repl.Screen);
        }

        /// <summary>
        /// Taps what the shown page prints as "[n] text" (the first of them), or the control
        /// printed just above the text, once the page shows it.
        /// </summary>
        void Tap(string text, bool above = false)
        {
            // Without above, it waits for "] text", the tail of a "[n] text" line.
            Show(above ? text : "] " + text);
            var lines = repl.Screen.Replace("\r", "").Split('\n').Select(l => l.Trim()).ToList();
            // Lines are trimmed and matched whole, so Tap("Remove") takes "[3] Remove" but not
            // "[4] Remove all". The first match wins.
            var at = lines.FindIndex(l => above ? l == text : Regex.IsMatch(l, @"^\[\d+\] " + Regex.Escape(text) + "$"));
            // The first run of digits gives the index, e.g. "[3] Remove" becomes "tap 3". With
            // above, the index comes from the control printed on the line before the text.
            repl.Execute("tap " + Regex.Match(lines[above ? at - 1 : at], @"\d+").Value);
        }

        /// <summary>
        /// Unlike Show, it does not re-render the page: it only re-checks the condition every 100
        /// ms for up to 15 seconds.
        /// </summary>
        static void Until(Func<bool> done)
        {
            for (var end = DateTime.UtcNow.AddSeconds(15); !done() && DateTime.UtcNow < end;) Thread.Sleep(100);
            Assert.True(done());
        }

        /// <summary>
        /// Chooses the parks on the choose page and saves them.
        /// </summary>
        void Choose(params string[] parks)
        {
            Tap("toolbar: " + AppResource.SelectParksToSave);
            Show(AppResource.SaveParks);
            // Each park name is printed under its own selectable control, so the tap goes to the
            // line above the name.
            foreach (var park in parks) Tap(park, above: true);
            Tap(AppResource.SaveParks);
        }

        /// <summary>
        /// Sorted so that assertions do not depend on insert order, e.g. Choose(Granite, Redwood)
        /// compares against { Granite, Redwood }.
        /// </summary>
        static string[] SavedNames() => App.Connection.Table<Saved>().ToList().Select(s => s.ParkName).OrderBy(n => n).ToArray();

        static Parks Park(string name) => App.Connection.Table<Parks>().First(p => p.Name == name);

        [Fact]
        public async Task MyParksListsTheSavedParksWithDirectionsAndAParkOpensItsDetail()
        {
            StartAtMyParks();
            Show(AppResource.ThisWhereSavedParks);

            // saved elsewhere (a park's detail): listed when the tab shows again
            await new SavedRepo().SaveParkAsync(Park(Redwood));
            // Leaving the tab lets the next Show's "tab 5" rebuild the Saved page, which then
            // lists the new park.
            repl.Execute("tab 1");
            Show(Redwood);
            Assert.DoesNotContain(AppResource.ThisWhereSavedParks, repl.Screen);

            Tap(AppResource.Directions);
            // Directions hands the park's latitude and longitude to the launcher as an Apple Maps
            // daddr query. The launcher request is the last entry in DeviceRequests.Log.
            Assert.Equal("launcher http://maps.apple.com/?daddr=" + Park(Redwood).Latitude + "," + Park(Redwood).Longitude, DeviceRequests.Log.Last());
            Tap(Redwood);
            // Opened pages print their title between "==" markers.
            Show("== " + Redwood + " ==");
        }

        [Fact]
        public void ChosenParksAreSavedAndListed()
        {
            StartAtMyParks();

            Choose(Granite, Redwood);

            Show(Redwood);
            Assert.Contains(Granite, repl.Screen);
            Assert.Equal(new[] { Granite, Redwood }, SavedNames());
        }

        [Fact]
        public void ThePopupRemovesAParkFromTheListAndTheTable()
        {
            StartAtMyParks();
            Choose(Granite, Redwood);
            Show(Redwood);

            // The first Remove on the list belongs to Granite, which the popup's text confirms
            // next.
            Tap(AppResource.Remove);
            Show("== RemoveSavedPopup ==");
            Assert.Contains(Granite, repl.Screen);
            Tap(AppResource.Remove);
            // Checked right after the tap, while the removal is still running.
            Assert.Contains("Removing...", repl.Screen);

            Show("== My Parks ==");
            Assert.DoesNotContain(Granite, repl.Screen);
            Assert.Contains(Redwood, repl.Screen);
            Assert.Equal(new[] { Redwood }, SavedNames());

            // on the device the popup closes without the page showing anew: the model that asked
            // for the removal lists what is left itself
            var model = new SavedHomeVM();
            // Only Redwood is left after the first removal, so the new model's list settles at one
            // park.
            Until(() => model.Parks.Count == 1);
            model.RemoveParkCommand.Execute(Park(Redwood));
            Show("== RemoveSavedPopup ==");
            Tap(AppResource.Remove);
            Until(() => model.Parks.Count == 0);
        }

        [Fact]
        public void ReserveAsksToSignInOrGoOnAsAVisitorThenOpensTheParksReservation()
        {
            StartAtMyParks();
            Choose(Redwood);
            Show(Redwood);

            // Still signed out and not a visitor, so this tap opens the create-account popup
            // instead of the confirmation.
            Tap(AppResource.Reserve);
            Show("== CreateAccountPopup ==");
            Tap(AppResource.ContinueAsVisitor);
            Tap(AppResource.Reserve);
            Show(AppResource.ReserveConfirm);
            Tap(AppResource.Continue);

            // The reservation page is pushed onto the My Parks navigation stack and loads the
            // park's ReserveUrl in a web view.
            Show("Nav: My Parks > " + Redwood);
            Assert.Contains("web: " + Park(Redwood).ReserveUrl, repl.Screen);
        }

        [Fact]
        public async Task SignedInTheSavedParksReachTheServerAndComeBackAfterAFreshInstall()
        {
            try
            {
                StartAtMyParks();
                await MenuPage.ToggleLogin();
                Choose(Granite, Oak);
                Until(() => AppStart.Server.Data.Favorites(TestAccountSignIn.ObjectId).Count == 2);

                // FreshInstall wipes local data, so the parks listed after signing in again can
                // only come from the server.
                StartAtMyParks();
                await MenuPage.ToggleLogin();
                repl.Execute("tab 1");
                Show(Oak);
                Assert.Contains(Granite, repl.Screen);
                Assert.Equal(new[] { Granite, Oak }, SavedNames());
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public async Task AParkIsSavedOnceAndNoLongerOfferedToChoose()
        {
            StartAtMyParks();
            var saved = new SavedRepo();

            // SaveParkAsync reports true for a new save and false for a park already saved,
            // leaving a single row.
            Assert.True(await saved.SaveParkAsync(Park(Redwood)));
            Assert.False(await saved.SaveParkAsync(Park(Redwood)));

            Assert.Equal(new[] { Redwood }, SavedNames());
            var choose = new SaveSelectVM();
            // The choose list offers every server park except the one saved.
            Until(() => choose.ParkItems.Count == AppStart.Server.Data.Parks.Count - 1);
            Assert.DoesNotContain(choose.ParkItems, i => i.Park.Name == Redwood);
        }

        [Fact]
        public async Task RemovingSignedOutKeepsTheAccountsRowAndSignedInDeletesItOnTheServer()
        {
            try
            {
                StartAtMyParks();
                // Together with the signed-out save below, Redwood now has two local rows: one
                // under the account's email and one without it.
                App.Connection.Insert(new Saved(TestAccountSignIn.Email, Redwood));
                await new SavedRepo().SaveParkAsync(Park(Redwood));

                await new SavedRepo().DeleteSavedByAsync(Redwood);
                // Single throws unless exactly one row remains: the signed-out delete keeps the
                // row under the account's email.
                Assert.Equal(TestAccountSignIn.Email, App.Connection.Table<Saved>().Single().UserEmail);

                await MenuPage.ToggleLogin();
                repl.Execute("tab 1");
                Show(Redwood);
                // After sign-in, the kept row reaches the server as the account's only favorite.
                Until(() => AppStart.Server.Data.Favorites(TestAccountSignIn.ObjectId).Count == 1);
                Tap(AppResource.Remove);
                Show("== RemoveSavedPopup ==");
                Tap(AppResource.Remove);

                Until(() => App.Connection.Table<Saved>().Count() == 0);
                Assert.Empty(AppStart.Server.Data.Favorites(TestAccountSignIn.ObjectId));
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public async Task TheSyncTakesTheRowsChangedSinceTheLastOneDeletedOnesRemoved()
        {
            try
            {
                StartAtMyParks();
                await MenuPage.ToggleLogin();
                var user = TestAccountSignIn.ObjectId;
                // The returned row is kept because DeleteFavorite needs its Id.
                var granite = AppStart.Server.Data.SaveFavorite(user, new SavedRow { ParkName = Granite, UserEmail = TestAccountSignIn.Email });
                AppStart.Server.Data.SaveFavorite(user, new SavedRow { ParkName = Oak, UserEmail = TestAccountSignIn.Email });

                Assert.True(await App.SavedRS.SyncSavedList(App.UserContext));
                Assert.Equal(new[] { Granite, Oak }, SavedNames());
                // Every row taken from the server is marked "synced".
                Assert.All(App.Connection.Table<Saved>().ToList(), s => Assert.Equal("synced", s.SyncStatus));

                AppStart.Server.Data.DeleteFavorite(user, Granite, granite.Id);
                AppStart.Server.Data.SaveFavorite(user, new SavedRow { ParkName = Redwood, UserEmail = TestAccountSignIn.Email });
                // The second sync applies what changed since the first: Granite's deletion removes
                // its local row, Redwood is added, and Oak stays.
                Assert.True(await App.SavedRS.SyncSavedList(App.UserContext));

                Assert.Equal(new[] { Oak, Redwood }, SavedNames());
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public async Task AParkSavedSignedOutIsKeptWhenTheAccountsRowsComeUnderItsId()
        {
            try
            {
                StartAtMyParks();
                var saved = new SavedRepo();
                await saved.SaveParkAsync(Park(Redwood));
                // The server row for Granite reuses the Id of the local Redwood row. The asserts
                // below show that both parks are kept after sign-in.
                AppStart.Server.Data.SaveFavorite(TestAccountSignIn.ObjectId, new SavedRow { Id = saved.GetSavedBy(Redwood).Id, ParkName = Granite, UserEmail = TestAccountSignIn.Email });

                await MenuPage.ToggleLogin();
                repl.Execute("tab 1");
                Show(Granite);
                Assert.Equal(new[] { Granite, Redwood }, SavedNames());

                // After sign-out only the signed-out Redwood save is listed again; the account's
                // Granite row is no longer shown.
                await MenuPage.ToggleLogout();
                repl.Execute("tab 1");
                Show(Redwood);
                Assert.DoesNotContain(Granite, repl.Screen);
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }
    }
}
