/*
 * Checks app start-up after a fresh install: the main page and its tabs, the database tables, the
 * start and sleep lifecycle, the reset of both crash flags, and restoring a stored account. Each
 * test calls AppStart.FreshInstall first so nothing carries over between tests.
 */
using System.Linq;
using calsato.Data.AppModels;
using calsato.Data.Repository;
using calsato.Host;
using calsato.Utility;
using calsato.Views;
using Xamarin.Essentials;
using Xunit;

namespace calsato.Tests
{
    public class StartTests
    {
        [Fact]
        public void FreshInstallOpensTheDatabaseShowsFiveTabsAndRunsStartAndSleep()
        {
            AppStart.FreshInstall();
            var app = AppStart.Start();

            var home = Assert.IsType<HomeTabbed>(app.MainPage);
            Assert.Equal(new[] { "Parks", "Near me", "Search", "Passport", "Saved" }, home.Children.Select(p => p.Title));
            // GetTableInfo returns the table's columns, so an empty result means the table was not
            // created.
            foreach (var table in new[] { "account", "parks", "passport", "ParksState", "calsato", "saved", "sync_dates" })
            {
                Assert.NotEmpty(App.Connection.GetTableInfo(table));
            }
            // A fresh install has no stored account to restore.
            Assert.Null(App.UserContext);

            app.SendStart();
            app.SendSleep();

            Assert.NotNull(CalsatoRepo.GetSetting(App.Connection, Data.MainRepo.KEY_LAST_USED));
            // Sleep logs an on_sleep analytics event with no parameters.
            Assert.Equal("event on_sleep {}", FirebaseAnalyticsHost.Events.Last());
        }

        [Fact]
        public void StartReportsAndClearsBothCrashFlagsWithoutAnAccount()
        {
            AppStart.FreshInstall();
            var app = AppStart.Start();
            // The crash flag is set in both places, in Preferences and through GeneralRS, and
            // start must clear both even with no account.
            Preferences.Set(Constants.APP_CRASHED, "True");
            App.GeneralRS.SetCrashed(Constants.TRUE);

            app.SendStart();

            Assert.Equal("False", Preferences.Get(Constants.APP_CRASHED, null));
            Assert.Equal(Constants.FALSE, App.GeneralRS.GetCrashed().Value);
        }

        [Fact]
        public void StartRestoresTheStoredAccountAndHidesItsCategories()
        {
            AppStart.FreshInstall();
            // This first start creates the database so the rows below can be inserted; the second
            // start on the next lines picks them up.
            AppStart.Start();
            App.Connection.Insert(new ParksState { Category = "camping" });
            App.Connection.Insert(new ParksState { Category = "fishing" });
            var account = new Account { Username = "ranger", LoginJson = "{\"username\":\"ranger\",\"todoItems\":{\"camping\":true}}" };
            App.Connection.Insert(account);
            // The selected account is stored by the Id the row has after the insert.
            Preferences.Set(Constants.SELECTED_ACCOUNT, account.Id.ToString());

            var app = AppStart.Start();
            app.SendStart();

            Assert.Equal("ranger", App.UserContext.Username);
            Assert.Equal(new[] { "fishing" }, App.ParksState.Keys);
            Assert.Equal("user ranger", FirebaseAnalyticsHost.Events.Last());
        }
    }
}
