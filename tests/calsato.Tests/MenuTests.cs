/*
 * Drives the app's side menu through a Repl that prints the shown page and takes commands such as
 * "tab 1", "tap n" and "type n text". Each test starts with StartWithMenu, which resets to a fresh
 * install, starts the app, pops the map tab's filter page, switches to the first tab and opens the
 * menu. The Repl and its output writer are fields that all the helpers share. Tap waits for a
 * printed entry, reads its index and taps it, and Until polls a condition. Assertions look at the
 * printed screen, the detail pane's navigation stack, DeviceRequests.Log, preferences, database
 * rows and the requests the server received.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using calsato.Data.AppModels;
using calsato.Data.Common;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using calsato.Host;
using calsato.Utilities;
using calsato.Utility;
using calsato.Views.Menu;
using Flurl.Http.Testing;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Collects everything the Repl writes during the test, including alerts printed as
        /// "[alert]" that are not part of repl.Screen, so alert checks search this writer.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// StartWithMenu sets this, and so does any test that restarts the app; Tap always works on
        /// the current instance.
        /// </summary>
        Repl repl;

        /// <summary>
        /// A fresh install; the menu is opened.
        /// </summary>
        App StartWithMenu()
        {
            // FreshInstall runs before Start so the started app sees a fresh install's state.
            AppStart.FreshInstall();
            var app = AppStart.Start();
            repl = new Repl(app, output);
            repl.Start();
            // Pops the filter page that MapTabAtTheFilterPage leaves the map tab at, before
            // switching to tab 1.
            AppStart.MapTabAtTheFilterPage(app).PopAsync();
            repl.Execute("tab 1");
            // "(menu)" is the entry the Repl prints for opening the flyout; after this tap the
            // screen lists the menu items.
            Tap("(menu)");
            return app;
        }

        /// <summary>
        /// Taps what the shown page prints as "[n] text", once the page shows it.
        /// </summary>
        void Tap(string text)
        {
            // An empty command reprints the page, so the loop refreshes until an entry ending in
            // the text appears or ten seconds pass; after a timeout, First below throws.
            for (var end = DateTime.UtcNow.AddSeconds(10); !repl.Screen.Contains("] " + text) && DateTime.UtcNow < end;) repl.Execute("");
            // The pattern must match the whole trimmed line, so "Log in" does not match a longer
            // label that contains it, and Regex.Escape keeps characters such as "." or "("
            // literal.
            var line = repl.Screen.Split('\n').Select(l => l.Trim()).First(l => Regex.IsMatch(l, @"^\[\d+\] " + Regex.Escape(text) + "$"));
            // The first run of digits is the bracketed index, e.g. "4" from "[4] Legal", which
            // becomes "tap 4".
            repl.Execute("tap " + Regex.Match(line, @"\d+").Value);
        }

        /// <summary>
        /// Checks done every 50 ms for at most ten seconds and returns either way, so the assertion
        /// that follows is what fails if the condition never held.
        /// </summary>
        static void Until(Func<bool> done)
        {
            for (var end = DateTime.UtcNow.AddSeconds(10); !done() && DateTime.UtcNow < end;) Thread.Sleep(50);
        }

        /// <summary>
        /// The page on top of the detail pane's navigation stack, i.e. the one the last menu tap
        /// pushed.
        /// </summary>
        static Page DetailTop => AppParts.DetailPane.Navigation.NavigationStack.Last();

        [Fact]
        public void TheMenuOpensAnInfoPageInTheMainTabsDetail()
        {
            StartWithMenu();
            Assert.Contains("== Home ==", repl.Screen);

            Tap("Legal");

            Assert.IsType<Legal>(DetailTop);
            // Opening a page from the menu also closes the flyout.
            Assert.False(App.FlyoutPage.IsPresented);
            // The Legal page lists Disclaimer as its entry 2.
            Assert.Contains("[2] Disclaimer", repl.Screen);
        }

        [Fact]
        public void LogInShowsTheTestAccountAndLogOutForgetsIt()
        {
            StartWithMenu();

            Tap("Log in");
            // Login finishes asynchronously; the empty command afterwards reprints the menu so it
            // shows the signed-in state.
            Until(() => App.IsLoggedIn);
            repl.Execute("");

            Assert.Contains("Signed in as " + TestAccountSignIn.Email, repl.Screen);
            // The selected account's id is kept as a string preference and parsed here to look up
            // its Account row.
            var account = App.Connection.Find<Account>(int.Parse(Preferences.Get(Constants.SELECTED_ACCOUNT, "0")));
            Assert.False(string.IsNullOrEmpty(account.IdToken));

            Tap("Log out");
            Until(() => !App.IsLoggedIn);
            repl.Execute("");

            // Logging out removes both the preference and every stored Account row.
            Assert.Null(Preferences.Get(Constants.SELECTED_ACCOUNT, null));
            Assert.Empty(App.Connection.Table<Account>().ToList());
            Assert.Contains("Log in", repl.Screen);
        }

        [Fact]
        public void ShareAppClosesTheMenuAndOpensTheSharePage()
        {
            StartWithMenu();

            Tap("Share calsato");

            // Share pushes no page; it asks the device to open the browser at the app's share
            // address, recorded in DeviceRequests.Log.
            Assert.Equal("browser " + Constants.CALSATO_URL + "share", DeviceRequests.Log.Last());
            Assert.False(App.FlyoutPage.IsPresented);
        }

        [Fact]
        public void SupportShowsVersionAndBuildAndComposesTheFeedbackEmail()
        {
            StartWithMenu();
            Tap("Get Help");

            // Carriage returns are removed so that the label, a newline and the value match
            // whatever line ending the page prints.
            Assert.Contains("Current App Version:\n" + AppInfo.VersionString, repl.Screen.Replace("\r", ""));
            Assert.Contains("Build Number:\n" + AppInfo.BuildString, repl.Screen.Replace("\r", ""));
            Tap("Email: guestservices@parkservice.example");
            // The email request carries the address followed by the subject in brackets.
            Assert.Equal("email guestservices@parkservice.example [TX_Parks App Feedback]", DeviceRequests.Log.Last());

            // a refresh still pulls the parks once an earlier one's 25 seconds on the shared token ran out
            calsato.Data.RS.CommonRS.cts.Cancel();
            // LastUpdate is read before the tap, so only a later timestamp proves that the refresh
            // ran.
            var before = GlobalInfo.LastUpdate;
            Tap(GlobalInfo.RefreshCache);
            Until(() => GlobalInfo.LastUpdate > before);
            Assert.True(GlobalInfo.LastUpdate > before);
        }

        [Fact]
        public void AnItemWithOnlyAUrlOpensTheBrowserAndNoPage()
        {
            StartWithMenu();

            Tap("Official Guide");

            Assert.Equal("browser https://www.parksdept.example/state-parks/official-guide", DeviceRequests.Log.Last());
            // Only the root page is still on the stack, so the tap pushed nothing.
            Assert.Single(AppParts.DetailPane.Navigation.NavigationStack);
        }

        [Fact]
        public void TheSignedInAccountIsRestoredOnTheNextStart()
        {
            StartWithMenu();
            App.Connection.Insert(new ParksState { Category = "camping" });
            Tap("Log in");
            Until(() => App.IsLoggedIn);

            // Starting again without FreshInstall keeps the database and preferences, so the new
            // app has to restore the stored account by itself.
            var app = AppStart.Start();
            repl = new Repl(app, output);
            repl.Start();
            AppStart.MapTabAtTheFilterPage(app).PopAsync();
            repl.Execute("tab 1");
            Tap("(menu)");

            Assert.Contains("Signed in as " + TestAccountSignIn.Email, repl.Screen);
        }

        [Fact]
        public void LoggingOutFromMyProfileForgetsTheStoredAccount()
        {
            StartWithMenu();
            Tap("Log in");
            Until(() => App.IsLoggedIn);
            repl.Execute("");

            // Tapping My Profile while signed in ends the session here, as the following Until
            // shows.
            Tap("My Profile");
            Until(() => !App.IsLoggedIn);

            // A new start finds no stored account, so UserContext stays null.
            AppStart.Start();
            Assert.Null(App.UserContext);
        }

        [Fact]
        public void CachedTermsAreShownWithoutAskingTheWebApi()
        {
            StartWithMenu();
            // Id 3381 is the id the Disclaimer page asks the web API for, as the next test's
            // request path shows. The entity-encoded HTML is shown decoded and without its tags.
            App.Connection.Insert(new Terms { terms_id = 3381, terms_text = "&lt;p&gt;Use the parks at your own risk.&lt;/p&gt;" });

            Tap("Disclaimer");

            Assert.Contains("web: html: Use the parks at your own risk.", repl.Screen);
            // No alert means the cached row was used without a failed fetch.
            Assert.DoesNotContain("[alert]", output.ToString());
        }

        [Fact]
        public void ATermsPageAsksTheWebApiWhenOnlyTheOtherTermsAreCached()
        {
            StartWithMenu();
            // Only the other terms id is stored, so Disclaimer still has to fetch its own.
            App.Connection.Insert(new Terms { terms_id = 3380, terms_text = "EULA" });

            Tap("Disclaimer");
            // The local function queries again on each call, so Until sees the row as soon as the
            // fetch stores it.
            Terms Disclaimer() => App.Connection.Table<Terms>().FirstOrDefault(t => t.terms_id == 3381);
            Until(() => Disclaimer() != null);

            Assert.Contains("fetchdisclaimer/in/3381", string.Join(" ", AppStart.Server.Requests));
            Assert.Contains("Park information in this app", Disclaimer().terms_text);
        }

        [Theory]
        [InlineData("Disclaimer")]
        [InlineData("EULA")]
        public void TermsTheWebApiDoesNotHaveAreReportedAndTheProgressRingStops(string page)
        {
            StartWithMenu();
            // Flurl's HttpTest intercepts Flurl calls while it is in scope and answers each with
            // the configured body, here an empty JSON array.
            using (var http = new HttpTest())
            {
                http.RespondWith("[]");
                Tap(page);
                Until(() => output.ToString().Contains("[alert]"));
            }

            // An empty answer is reported as "Unknown", and ProgressRing being false shows that
            // the busy indicator was turned off again.
            Assert.Contains("[alert] : Unknown", output.ToString());
            Assert.False(AppUtils.AppActions.ProgressRing);
        }

        [Fact]
        public void PassDetailOpensAMapLinkAtItsCoordinatesInAnyLocaleAndLeavesOtherAddressesToTheWebView()
        {
            StartWithMenu();
            Tap("Pass Detail");
            // Pass Detail is pushed asynchronously, so the cast below waits for it.
            Until(() => DetailTop is PassDetail);
            // The WebView is the first child of the page's Grid, and navigation events are sent to
            // it directly.
            var web = (WebView)((Grid)((PassDetail)DetailTop).Content).Children[0];
            var culture = CultureInfo.CurrentCulture;
            // German formatting uses a comma as the decimal separator, so this checks that the
            // coordinates are parsed independently of the culture; otherwise "30.5" would not read
            // as thirty and a half.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The first URL is an ordinary page and is left to the web view. The second is a
                // map link whose q holds three comma-separated values, and the map request keeps
                // the first and the last: 30.5 and -97.25.
                foreach (var url in new[] { "https://www.parksdept.example/state-parks/park-passes/annual-pass", "https://maps.parks.example/?q=30.5,0,-97.25&" })
                    web.SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url));
            }
            finally
            {
                // The culture is restored in finally so a failed navigation cannot leave it set
                // for later tests.
                CultureInfo.CurrentCulture = culture;
            }

            // Only the map link produced a device request, so it is the last entry in the log.
            Assert.Equal("map 30.5,-97.25", DeviceRequests.Log.Last());
        }

        [Fact]
        public void TheNewsletterSignUpPostsTheAddressToTheWebApi()
        {
            StartWithMenu();
            Tap("Email Updates");

            // 2 and 3 are the indices that the Email Updates page prints for its address field and
            // the entry tapped next.
            repl.Execute("type 2 ranger@parks.example");
            repl.Execute("tap 3");
            Tap("Submit");
            // The post reaches the server asynchronously.
            Until(() => AppStart.Server.Data.Subscriptions.Count > 0);

            var subscription = Assert.Single(AppStart.Server.Data.Subscriptions);
            Assert.Equal("ranger@parks.example", subscription.Email);
            // The subscription is posted with the app's add-subscription key.
            Assert.Equal(App.KEY_ADD_SUBSCRIPTION, subscription.Key);
        }
    }
}
