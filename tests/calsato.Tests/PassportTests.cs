/*
 * Exercises the Passport tab through the Repl, where a user checks in at a park and views, edits
 * and removes visits. PassportRulesTests calls the PassportUtil and PassportRS methods beneath
 * these pages directly. The Repl helpers build on one another: Show reprints until a text appears
 * or disappears, Target reads the index of the last matching entry, Tap taps it, and
 * ChooseParkAndDay and CheckIn assemble the check-in flow from these. Visits are checked in the
 * local Passport table, in the park's visit file from PassportRepo.VisitFile and, when signed in,
 * in the server's data for the test account. Tests that touch server data reset it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.Repository;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using calsato.Host;
using calsato.Server;
using calsato.Utility;
using Xunit;

namespace calsato.Tests
{
    public class PassportTests
    {
        readonly StringWriter output = new StringWriter();
        Repl repl;

        /// <summary>
        /// The name of the park with code "101", as the tests that save a visit for that code and
        /// then tap this name show.
        /// </summary>
        const string Redwood = "Redwood Cove State Park";

        /// <summary>
        /// A fresh install started as the host starts it, its parks in, on the Passport tab.
        /// </summary>
        void StartAtThePassport()
        {
            AppStart.FreshInstall();
            var app = AppStart.Start();
            repl = new Repl(app, output);
            repl.Start();
            // Unlike the menu tests, the filter page is not popped here. Tab 4 is the Passport
            // tab, and waiting for "Check in" makes sure its page has loaded.
            AppStart.MapTabAtTheFilterPage(app);
            repl.Execute("tab 4");
            Show("] Check in");
        }

        void SignIn()
        {
            // Log in is reached through the menu on tab 1. The loop waits up to ten seconds
            // without failing, and then the test returns to tab 4.
            repl.Execute("tab 1");
            Tap("(menu)");
            Tap("Log in");
            for (var end = DateTime.UtcNow.AddSeconds(10); !App.IsLoggedIn && DateTime.UtcNow < end;) Thread.Sleep(50);
            repl.Execute("tab 4");
        }

        /// <summary>
        /// Prints the page again until it shows the text (or, gone, no longer shows it).
        /// </summary>
        void Show(string text, bool gone = false)
        {
            // The loop runs while Contains equals gone: with gone false it waits for the text to
            // appear, and with gone true it waits for the text to vanish.
            for (var end = DateTime.UtcNow.AddSeconds(10); repl.Screen.Contains(text) == gone && DateTime.UtcNow < end;) repl.Execute("");
            // The screen is passed as the failure message, so a failed wait shows what was
            // printed.
            Assert.True(gone != repl.Screen.Contains(text), repl.Screen);
        }

        /// <summary>
        /// The number printed before the last line starting with text, once the page shows it.
        /// </summary>
        string Target(string text)
        {
            Show("] " + text);
            // Unlike the menu's Tap, this matches lines that only start with the text and takes
            // the last match, so "Remove" on a list of visits picks the bottom row. Carriage
            // returns are removed before splitting.
            var line = repl.Screen.Replace("\r", "").Split('\n').Select(l => l.Trim()).Last(l => Regex.IsMatch(l, @"^\[\d+\] " + Regex.Escape(text)));
            return Regex.Match(line, @"\d+").Value;
        }

        void Tap(string text)
        {
            repl.Execute("tap " + Target(text));
        }

        /// <summary>
        /// Chooses the park and the day to check in, as the user does from the Passport tab.
        /// </summary>
        void ChooseParkAndDay(string park, DateTime day)
        {
            Tap("Check in");
            Show("  " + park);
            // Park entries in the list are printed after two spaces, and the text includes them,
            // so it matches the list entry rather than another line that carries the name.
            Tap("  " + park);
            Show("Day of the visit");
            // The date field is found by its "date:" label, and the day is typed as yyyy-MM-dd.
            repl.Execute("type " + Target("date:") + " " + day.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Continue opens the park's detail for the day; its Check in records the visit.
        /// </summary>
        void CheckIn(string park, DateTime day)
        {
            ChooseParkAndDay(park, day);
            Tap("Continue");
            Show("== " + park + " ==");
            Tap("Check in");
            // "Visited" appears once the check-in has been recorded.
            Show("Visited");
        }

        /// <summary>
        /// Reads all rows into an array so the tests can use Single and other LINQ calls on them.
        /// </summary>
        static Passport[] Visits() => App.Connection.Table<Passport>().ToList().ToArray();

        static string VisitFile(string park) => PassportRepo.VisitFile(park);

        [Fact]
        public void ThePassportListsTheVisitedParksAndAParkOpensItsVisits()
        {
            StartAtThePassport();
            Assert.Contains("No park visits yet.", repl.Screen);

            var park = App.Connection.GetParkByCode("101");
            // Saving through PassportUtil skips the UI; switching to tab 1 and back makes the
            // Passport list show the new visit.
            PassportUtil.SaveVisitAsync(park, new DateTime(2026, 7, 4)).Wait();
            repl.Execute("tab 1");
            repl.Execute("tab 4");
            Show("] " + Redwood);
            Assert.DoesNotContain("No park visits yet.", repl.Screen);

            Tap(Redwood);
            Show("07/04/2026");
            Assert.Contains("== TabList ==", repl.Screen);
            // The park detail's shared Instance holds the park that was tapped.
            Assert.Equal(park.Id, PassportParkDetailVM.Instance.Park.Id);

            Tap("Show park");
            Show("== " + Redwood + " ==");
        }

        [Fact]
        public void CheckingInRecordsTheVisitOnTheDayChosenAndShowsIt()
        {
            StartAtThePassport();
            var day = DateTime.Today.AddDays(-3);

            ChooseParkAndDay(Redwood, day);
            // Before Continue, the page offers "Back to" the chosen day, which shows that the
            // typed date was taken.
            Show("] Back to " + day.ToString("MM/dd/yyyy"));
            Tap("Continue");
            Show("== " + Redwood + " ==");
            Tap("Check in");
            Show("Visited");

            var visit = Assert.Single(Visits());
            Assert.Equal(Redwood, visit.ParkName);
            // Only a date was typed, so VisitDate is midnight of that day, which the visit file
            // writes as "12:00 AM".
            Assert.Equal(day, visit.VisitDate);
            Assert.Contains("\"visitDate\":\"" + day.ToString("MM/dd/yyyy") + " 12:00 AM\"", File.ReadAllText(VisitFile(Redwood)));

            Tap("Back");
            Show("] " + Redwood);
            Tap(Redwood);
            Show(day.ToString("MM/dd/yyyy"));
        }

        [Fact]
        public void AVisitsNoteIsEditedAndTheVisitRemovedAfterItsConfirmation()
        {
            StartAtThePassport();
            var park = App.Connection.GetParkByCode("101");
            PassportUtil.SaveVisitAsync(park, new DateTime(2026, 7, 4)).Wait();
            PassportUtil.SaveVisitAsync(park, new DateTime(2026, 8, 1)).Wait();
            repl.Execute("tab 1");
            repl.Execute("tab 4");
            Show("] " + Redwood);
            Tap(Redwood);
            Show("07/04/2026");

            // the visits newest first: the last row is July's
            Tap("Edit note");
            // Finds the note editor's index and types the note into it.
            repl.Execute("type " + Target("editor") + " Saw two elk");
            Tap("Save");
            Show("Saw two elk");
            Assert.Equal("Saw two elk", Visits().Single(v => v.VisitDate.Month == 7).Notes);

            // This first Remove opens a confirmation, and the second tap hits the confirmation's
            // own Remove, which is printed last.
            Tap("Remove");
            Show("Remove this visit from your passport?");
            Tap("Remove");
            Show("07/04/2026", gone: true);
            Show("08/01/2026");
            Assert.Contains("== TabList ==", repl.Screen);
            // Only the later visit remains, both in the table and in the park's visit file.
            Assert.Equal(8, Assert.Single(Visits()).VisitDate.Month);
            Assert.DoesNotContain("07/04/2026", File.ReadAllText(VisitFile(Redwood)));
        }

        [Fact]
        public void SignedInAVisitReachesTheServerAndAFreshInstallListsItAfterSync()
        {
            try
            {
                StartAtThePassport();
                SignIn();
                CheckIn(Redwood, DateTime.Today);
                // When signed in, the check-in is also stored on the server under the test
                // account's ObjectId, with the account's email.
                var sent = Assert.Single(AppStart.Server.Data.Passports(TestAccountSignIn.ObjectId));
                Assert.Equal(Redwood, sent.ParkName);
                Assert.Equal(TestAccountSignIn.Email, sent.UserEmail);

                // StartAtThePassport reinstalls, so the local table is empty until signing in
                // syncs the server's visit back with the same id.
                StartAtThePassport();
                Assert.Empty(Visits());
                SignIn();
                Show("] " + Redwood);
                Assert.Equal(sent.Id, Assert.Single(Visits()).Id);
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public void TheDaySelectNamesTheParkPickedLast()
        {
            StartAtThePassport();
            // Adding a park through a new PassportParkSelectVM brings up the day-select page in
            // the shown app, naming that park.
            var select = new PassportParkSelectVM();
            select.AddUniquePassportPark(101);
            Show("Day of the visit");
            Assert.Contains(Redwood, repl.Screen);

            // A second pick replaces the name, so only the park picked last is shown.
            select.AddUniquePassportPark(102);
            Show("Granite Lake State Recreation Area");
            Assert.DoesNotContain(Redwood, repl.Screen);
        }

        [Fact]
        public void AVisitTheServerNoLongerHasIsNotRemovedAndThePageIsNoLongerBusy()
        {
            try
            {
                StartAtThePassport();
                SignIn();
                CheckIn(Redwood, DateTime.Today);
                var sent = Assert.Single(AppStart.Server.Data.Passports(TestAccountSignIn.ObjectId));
                Tap("Back");
                Show("] " + Redwood);
                Tap(Redwood);
                Show(DateTime.Today.ToString("MM/dd/yyyy"));

                // removed on another device: the server answers that it has no such visit
                AppStart.Server.Data.DeletePassport(TestAccountSignIn.ObjectId, sent.Id, Redwood);
                Tap("Remove");
                Show("Remove this visit from your passport?");
                // The popup is taken from the modal stack before confirming, so its IsBusy can
                // still be checked after it closes.
                var popup = repl.App.MainPage.Navigation.ModalStack.Last();
                Tap("Remove");
                // The error alert is written to output, not to the screen, so the loop reprints
                // until output contains it.
                for (var end = DateTime.UtcNow.AddSeconds(10); !output.ToString().Contains("The visit could not be removed.") && DateTime.UtcNow < end;) repl.Execute("");
                Assert.Contains("[alert] Error: The visit could not be removed.", output.ToString());
                // The failed removal keeps the local visit.
                Assert.Single(Visits());
                Show("== TabList ==");
                Assert.False(popup.IsBusy);
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public void WithoutTheNetworkCheckingInShowsTheNoNetworkAlert()
        {
            StartAtThePassport();
            try
            {
                // CALSATO_NETWORK set to "none" makes the app report no connection; it is cleared
                // in finally so other tests see the network again.
                Environment.SetEnvironmentVariable("CALSATO_NETWORK", "none");
                Tap("Check in");
                Show("Checking in needs the internet and your location.");

                Tap("Parks list");
                // Tapping Parks list without a network raises the no-connection alert instead of
                // opening the list.
                Assert.Contains("[alert] No Internet connection: No internet connection.", output.ToString());
                Tap("Back");
                Show("] Check in");
                Assert.Contains("== Passport ==", repl.Screen);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CALSATO_NETWORK", null);
            }
        }
    }

    /// <summary>
    /// Calls PassportUtil and PassportRS directly, without the Repl, to check visit ids, visit
    /// files, sync with the server and deletion signed in and signed out.
    /// </summary>
    public class PassportRulesTests
    {
        /// <summary>
        /// A fresh install with the server's parks stored; signed in as the test account when
        /// token is given (the server keeps the account's visits by its subject).
        /// </summary>
        static async Task<Parks> StartWithParks(string token = null)
        {
            AppStart.FreshInstall();
            AppStart.Start();
            // SyncAll stores the server's parks, so GetParkByCode can find "101".
            await App.GeneralSync.SyncAll(new CancellationTokenSource());
            // Setting UserContext directly signs in without the menu, and the server keeps this
            // account's visits under the token's subject.
            if (token != null) App.UserContext = new UserContext { IdToken = token, DisplayableId = TestAccountSignIn.Email };
            return App.Connection.GetParkByCode("101");
        }

        /// <summary>
        /// Builds a three-part dotted token with an empty last part, whose middle part is the
        /// base64 of a JSON object with sub set to the subject and trailing "=" padding trimmed.
        /// For "merge-user" the middle part carries {"sub":"merge-user"}.
        /// </summary>
        static string Token(string subject) =>
            "e30." + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("{\"sub\":\"" + subject + "\"}")).TrimEnd('=') + ".";

        [Fact]
        public async Task NewVisitsTakeTheirOwnIdsAndTheDayChosen()
        {
            var park = await StartWithParks();
            // The first visit includes a time of day, which is kept in both the table and the
            // file.
            var first = await PassportUtil.SaveVisitAsync(park, new DateTime(2026, 7, 4, 15, 30, 0));
            var second = await PassportUtil.SaveVisitAsync(park, new DateTime(2026, 7, 5));

            Assert.NotEqual(0, first.Id);
            Assert.NotEqual(first.Id, second.Id);
            Assert.Equal(new DateTime(2026, 7, 4, 15, 30, 0), App.Connection.Find<Passport>(first.Id).VisitDate);
            // The visit file holds one line per visit, first saved first, with the date written as
            // MM/dd/yyyy hh:mm tt.
            var lines = File.ReadAllLines(PassportRepo.VisitFile(park.Name));
            Assert.Equal(2, lines.Length);
            Assert.Contains("\"visitDate\":\"07/04/2026 03:30 PM\"", lines[0]);
        }

        [Fact]
        public async Task TheSyncTakesAllVisitsFirstThenTheChangesSinceTheLastSyncDeletedOnesIncluded()
        {
            try
            {
                var park = await StartWithParks(Token("merge-user"));
                var data = AppStart.Server.Data;
                var kept = data.SavePassport("merge-user", new PassportRow { ParkName = park.Name, VisitDate = new DateTime(2026, 6, 1) });
                var gone = data.SavePassport("merge-user", new PassportRow { ParkName = park.Name, VisitDate = new DateTime(2026, 6, 2) });

                // With no sync date stored yet, the first sync takes all of the account's visits.
                Assert.True(await PassportUtil.SyncPassportAsync(App.UserContext));
                Assert.Equal(new[] { kept.Id, gone.Id }, App.Connection.Table<Passport>().ToList().Select(p => p.Id).OrderBy(id => id));

                kept.Notes = "Foggy";
                data.SavePassport("merge-user", kept);
                // One visit is changed and the other deleted on the server; the second sync takes
                // only what changed since the stored sync date, and that includes the deletion.
                data.DeletePassport("merge-user", gone.Id, park.Name);
                Assert.True(await PassportUtil.SyncPassportAsync(App.UserContext));

                var visit = Assert.Single(App.Connection.Table<Passport>().ToList());
                Assert.Equal("Foggy", visit.Notes);
                Assert.DoesNotContain("06/02/2026", File.ReadAllText(PassportRepo.VisitFile(park.Name)));
                // A successful sync records its time as the Passport table's sync date.
                Assert.True(SyncDateRepo.GetSyncDate(App.Connection, DBTable.PASSPORT) > DateTime.Now.AddMinutes(-1));
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public async Task DeletingAVisitReachesTheServerSignedInAndTheLocalRepositorySignedOut()
        {
            try
            {
                var park = await StartWithParks(Token("remove-user"));
                var visit = await PassportUtil.SaveVisitAsync(park, new DateTime(2026, 6, 1));
                Assert.Single(AppStart.Server.Data.Passports("remove-user"));

                // Signed in, the deletion goes to the server and removes the account's visit
                // there.
                var result = await App.PassportRS.DeletePassportAsync(visit, App.UserContext);
                Assert.True(result.Success);
                Assert.Empty(AppStart.Server.Data.Passports("remove-user"));

                // signed out the local repository deletes it
                var local = await PassportUtil.SaveVisitAsync(park, new DateTime(2026, 6, 2));
                // With a null user context, the local repository deletes the row.
                Assert.True((await App.PassportRS.DeletePassportAsync(local, null)).Success);
                Assert.Null(App.Connection.Find<Passport>(local.Id));
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }
    }
}
