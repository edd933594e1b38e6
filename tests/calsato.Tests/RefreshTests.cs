/*
 * Tests the background refresh of parks, passes, notices and downloads against AppStart.Server.
 * The helpers start the app and wait for App.SyncParksDataTask and the stored passes, count rows
 * and server requests, read the app's log, and locate downloaded files. The tests change server
 * data with UpdatePark, AddPark, AddNotice and UpdatePass, move the last refresh time with
 * App.Repo.UpdateLastRefresh to cross the date threshold, and call SyncUtil, ParksUtil,
 * NoticesUtil and ParkPassUtil directly. Tests that change server data or the API base URL restore
 * them in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using calsato.Data.Common;
using calsato.Data.Models;
using calsato.Data.Utility;
using calsato.DS;
using calsato.Server;
using calsato.Utility;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    /// <summary>
    /// The background refresh the app starts: the first start stores everything, a start after
    /// the date threshold takes what changed, and without the web API the stored data stays; then
    /// the rules it rests on.
    /// </summary>
    public class RefreshTests
    {
        private static ParksData Server => AppStart.Server.Data;

        /// <summary>
        /// Counts a table's rows through raw SQL, with the table given by name.
        /// </summary>
        private static int Count(string table) => App.Connection.ExecuteScalar<int>("SELECT COUNT(*) FROM " + table);

        /// <summary>
        /// Requests are recorded as "GET /" followed by the path, and the prefix match includes
        /// query strings. "park/" matches "GET /park/?n=…" but not "GET /parks/".
        /// </summary>
        private static int Requests(string path) => AppStart.Server.Requests.Count(r => r.StartsWith("GET /" + path));

        private static async Task StartAndRefresh()
        {
            // SendStart runs the app's start handling, which launches the refresh that
            // SyncParksDataTask represents.
            AppStart.Start().SendStart();
            await App.SyncParksDataTask;
            // Passes can still be arriving after the task completes, so this polls up to 50 times
            // every 100 ms (five seconds) until park_passes has rows.
            for (var i = 0; i < 50 && Count("park_passes") == 0; i++) await Task.Delay(100);
        }

        private static string Log()
        {
            // the app's log file, in the device folder of the run's first start (the logger is set up once)
            var file = ((NLog.Targets.FileTarget)NLog.LogManager.Configuration.FindTargetByName("memory")).FileName.Render(NLog.LogEventInfo.CreateNullEvent());
            // FileShare.ReadWrite lets the log be read while the logger still holds it open for
            // writing.
            using (var log = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(log))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A download is stored under its URL's file name in the park's folder.
        /// </summary>
        private static string StoredFile(Downloads download) =>
            DependencyService.Get<IFileService>().GetLocalFilePath(Path.GetFileName(download.Url), download.Park);

        [Fact]
        public async Task FirstStartStoresParksPassesNoticesAndTheDownloadsOnTheDevice()
        {
            AppStart.FreshInstall();
            await StartAndRefresh();

            Assert.Equal(Server.Parks.Count, Count("parks"));
            Assert.Equal(Server.Passes.Count, Count("park_passes"));
            Assert.Equal(Server.Notices.Count, Count("notices"));
            var downloads = App.Connection.Table<Downloads>().ToList();
            Assert.Equal(Server.Parks.Sum(p => p.Downloads.Count), downloads.Count);
            Assert.All(downloads, d =>
            {
                Assert.Equal(DownloadsUtil.ON_DEVICE, d.IsOnDevice);
                Assert.StartsWith(FileSystem.AppDataDirectory, StoredFile(d));
                // Each stored file contains the download's Filename, which shows it was written
                // from the server's response.
                Assert.Contains(d.Filename, File.ReadAllText(StoredFile(d)));
            });
        }

        [Fact]
        public async Task AfterTheThresholdOnlyTheChangedParkIsTakenAndWithoutTheServerTheStoredDataStays()
        {
            AppStart.FreshInstall();
            await StartAndRefresh();
            // Records the write time of every file outside park 102, keyed by path, so the test
            // can show later that none of them was written again.
            var untouched = App.Connection.Table<Downloads>().Where(d => d.Park != "102").ToList().ToDictionary(StoredFile, d => File.GetLastWriteTimeUtc(StoredFile(d)));
            // Moving the last refresh three days back puts it past the threshold, so the next
            // start refreshes.
            await App.Repo.UpdateLastRefresh(DateTime.UtcNow.AddDays(-3));
            var baseUrl = Preferences.Get(Config.API_BASE_URL, null);
            try
            {
                Server.UpdatePark("granite-lake", p => p.Name = "Granite Lake Recreation Area");
                // Park pulls are counted before the start, so the difference shows the new ones
                // only.
                var parkPulls = Requests("park/");

                await StartAndRefresh();

                // Only the changed park was pulled: the difference is one.
                Assert.Equal(1, Requests("park/") - parkPulls);
                Assert.Equal("Granite Lake Recreation Area", App.Connection.Find<Parks>("102").Name);
                Assert.All(untouched, f => Assert.Equal(f.Value, File.GetLastWriteTimeUtc(f.Key)));
                Assert.True(await App.Repo.GetLastRefresh() > DateTime.UtcNow.AddMinutes(-1));

                Server.UpdatePark("redwood-cove", p => p.Name = "Redwood Cove Park");
                await App.Repo.UpdateLastRefresh(DateTime.UtcNow.AddDays(-3));
                // Points the web API at a local address the refresh cannot reach; the base URL is
                // restored in finally.
                Preferences.Set(Config.API_BASE_URL, "http://127.0.0.1:9/");
                // Remembers the log's current length, so only what this start writes is searched.
                var logged = Log().Length;
                await StartAndRefresh();

                // The stored name is unchanged and every park is still stored, so the failed
                // refresh kept the stored data.
                Assert.Equal("Redwood Cove State Park", App.Connection.Find<Parks>("101").Name);
                Assert.Equal(Server.Parks.Count, Count("parks"));
                Assert.Contains("The parks web API is not available", Log().Substring(logged));
            }
            finally
            {
                Preferences.Set(Config.API_BASE_URL, baseUrl);
                Server.Reset();
            }
        }
    
        [Fact]
        public async Task TheThresholdIsTwoDaysAfterTheLastRefreshAndTakesTheParksChangedSinceIt()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            try
            {
                // Counts only requests for the full park list.
                Func<int> lists = () => AppStart.Server.Requests.Count(r => r == "GET /parks/");
                var taken = lists();
                // 47 hours ago is under the two-day threshold: the call returns true but takes no
                // list.
                await App.Repo.UpdateLastRefresh(DateTime.UtcNow.AddHours(-47));
                Assert.True(await SyncUtil.RefreshDatabaseOnDateThreshold());
                Assert.Equal(taken, lists());

                // 49 hours ago is past 48, so the list is taken once.
                var lastRefresh = DateTime.UtcNow.AddHours(-49);
                await App.Repo.UpdateLastRefresh(lastRefresh);
                Assert.True(await SyncUtil.RefreshDatabaseOnDateThreshold());
                Assert.Equal(taken + 1, lists());
                // No park changed since that last refresh, so no park was stored.
                Assert.Equal(0, Count("parks"));
                // The refresh records a new time, now more than 48 hours after the old one.
                Assert.True(await App.Repo.GetLastRefresh() > lastRefresh.AddHours(48));

                await App.Repo.UpdateLastRefresh(lastRefresh);
                // Only oak-hollow is modified after the last refresh, one hour later, so it is the
                // only park stored, with code 104.
                Server.UpdatePark("oak-hollow", p => p.Modified = lastRefresh.AddHours(1));
                Assert.True(await SyncUtil.RefreshDatabaseOnDateThreshold());
                Assert.Equal(new[] { "104" }, App.Connection.Table<Parks>().ToList().Select(p => p.Id));
            }
            finally
            {
                Server.Reset();
            }
        }

        [Fact]
        public async Task ParksNewOnTheServerArePulledByIdAndChangedOnesAreStored()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            try
            {
                // The first call stores every park.
                Assert.True(await ParksUtil.IsParksSetNeedUpdateAsync());
                Assert.Equal(Server.Parks.Count, Count("parks"));

                Server.AddPark(new ParkRecord { Id = "107", Name = "Coyote Flats", Tag = "coyote-flats" });
                var before = AppStart.Server.Requests.Count;
                Assert.True(await ParksUtil.IsParksSetNeedUpdateAsync());
                // Keeps the pull-by-id requests made after that point whose id the server knows;
                // only the new park 107 is pulled by id.
                var byId = AppStart.Server.Requests.Skip(before).Where(r => r.StartsWith("GET /park/?n=")).Select(r => r.Substring("GET /park/?n=".Length)).Where(n => Server.Parks.Any(p => p.Id == n));
                Assert.Equal(new[] { "107" }, byId);
                Assert.Equal("Coyote Flats", App.Connection.Find<Parks>("107").Name);

                Server.UpdatePark("sandstone-bluffs", p => p.Name = "Sandstone Bluffs Beach");
                Assert.True(await ParksUtil.IsParksSetNeedUpdateAsync());
                // A changed park's name is stored under its existing code.
                Assert.Equal("Sandstone Bluffs Beach", App.Connection.Find<Parks>("103").Name);

                // A stored download the server no longer has (the park itself unchanged) goes.
                var dropped = App.Connection.Table<Downloads>().First(d => d.Park == "101");
                dropped.Url += "?retired";
                // A copy of a park-101 download with a changed Url is inserted as a download the
                // server does not list.
                App.Connection.Insert(dropped);
                Assert.True(await ParksUtil.IsParksSetNeedUpdateAsync());
                Assert.Empty(App.Connection.Table<Downloads>().Where(d => d.Url == dropped.Url).ToList());

                // Once the parks were retrieved, an update of the notices checks them as well.
                Server.AddPark(new ParkRecord { Id = "108", Name = "Elk Meadow", Tag = "elk-meadow" });
                Server.AddNotice(new NoticeRecord { Id = "n-2002", Title = "Elk Meadow opens", Type = "promotion" });
                Assert.True(await NoticesUtil.IsNoticesSetNeedUpdateAsync());
                Assert.Equal("Elk Meadow", App.Connection.Find<Parks>("108").Name);
            }
            finally
            {
                Server.Reset();
            }
        }

        [Fact]
        public async Task PassDetailsReachEveryPassAlsoAfterOneOnSaleForASingleDay()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            try
            {
                // RetrieveParkPasses fills Settings.PassesSet asynchronously, so this polls until
                // it holds as many passes as the server.
                ParkPassUtil.RetrieveParkPasses();
                for (var i = 0; i < 50 && Settings.PassesSet.Count < Server.Passes.Count; i++) await Task.Delay(100);
                var first = Settings.PassesSet[0].Id;
                var second = Settings.PassesSet[1].Id;
                // The first pass is put on sale for twelve hours of a single day, and the second
                // gets a new hero image.
                Server.UpdatePass(first, p => { p.CalendarSalesStartDateTime = new DateTime(2026, 7, 4, 8, 0, 0); p.CalendarSalesEndDateTime = new DateTime(2026, 7, 4, 20, 0, 0); });
                Server.UpdatePass(second, p => p.HeroImageUrl = "https://passes.example/hero-new.jpg");

                ParkPassUtil.RetrievePassDetails();
                // Reads from a copy of the list and allows null entries, so the lookup still works
                // while the list is being filled.
                Func<string> hero = () => Settings.PassesSet.ToArray().FirstOrDefault(p => p?.Id == second)?.HeroImageUrl;
                for (var i = 0; i < 50 && hero() != "https://passes.example/hero-new.jpg"; i++) await Task.Delay(100);

                Assert.Equal("https://passes.example/hero-new.jpg", hero());
            }
            finally
            {
                Server.Reset();
            }
        }

        [Fact]
        public async Task NoticesAreTakenAgainOnlyWhenTheServerHasNewOnes()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            try
            {
                Func<int> pulls = () => AppStart.Server.Requests.Count(r => r == "GET /notices/");
                Assert.True(await NoticesUtil.IsNoticesSetNeedUpdateAsync());
                // The server has fewer notices than MAIN_MENU_NOTICE_COUNT, so every one of them
                // is stored.
                Assert.True(Server.Notices.Count < Constants.MAIN_MENU_NOTICE_COUNT);
                Assert.Equal(Server.Notices.Count, Count("notices"));
                var taken = pulls();

                // Without new notices, checking again makes no further list request.
                Assert.True(await NoticesUtil.IsNoticesSetNeedUpdateAsync());
                Assert.Equal(taken, pulls());

                Server.AddNotice(new NoticeRecord { Id = "n-2001", Title = "Trail closed", Type = "closure" });
                // A new notice on the server causes exactly one more list request.
                Assert.True(await NoticesUtil.IsNoticesSetNeedUpdateAsync());
                Assert.Equal(taken + 1, pulls());
                Assert.Equal(Server.Notices.Count, Count("notices"));
                // The new notice heads the news menu queue.
                Assert.Equal("Trail closed", Settings.NewsMenuQueue.First().Title);
            }
            finally
            {
                Server.Reset();
            }
        }
    }
}
