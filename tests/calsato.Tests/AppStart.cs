using System;
using System.IO;
using calsato.Data.AppModels;
using calsato.Data.Common;
using calsato.Host;
using calsato.Server;
using calsato.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace calsato.Tests
{
    /// <summary>
    /// Starts the app the way the host does, on a device folder of the test run's own.
    /// </summary>
    public static class AppStart
    {
        static AppStart()
        {
            NewDeviceFolder();
            FormsHost.Init();
            Server = ParksServer.Start();
            Preferences.Set(Config.API_BASE_URL, Server.BaseUrl);
        }

        static void NewDeviceFolder()
        {
            Environment.SetEnvironmentVariable("CALSATO_HOME", Path.Combine(Path.GetTempPath(), "calsato-tests-" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// The parks web API stand-in the app talks to in every test.
        /// </summary>
        public static ParksServer Server { get; }

        /// <summary>
        /// A new install: a new device folder (database, preferences, files) and no account. The
        /// last start's connection is left open on its own database, so work of that start still
        /// running never meets a closed connection (a native crash in SQLite).
        /// </summary>
        public static void FreshInstall()
        {
            // The background refresh of the last start ends first: it writes through App.Connection,
            // which the next start replaces.
            App.SyncParksDataTask.Wait(TimeSpan.FromMinutes(1));
            NewDeviceFolder();
            Preferences.Set(Config.API_BASE_URL, Server.BaseUrl);
            App.UserContext = null;
        }

        public static App Start()
        {
            return new App();
        }

        /// <summary>
        /// The map tab's navigation (the main tab's flyout detail) once the parks are in and the
        /// filter page opened over the map, as it does at every start.
        /// </summary>
        public static NavigationPage MapTabAtTheFilterPage(App app)
        {
            var mapTab = (NavigationPage)((FlyoutPage)((TabbedPage)app.MainPage).Children[0]).Detail;
            for (var end = DateTime.UtcNow.AddSeconds(10); !(mapTab.CurrentPage is FiltersPage) && DateTime.UtcNow < end;) System.Threading.Thread.Sleep(50);
            return mapTab;
        }
    }
}
