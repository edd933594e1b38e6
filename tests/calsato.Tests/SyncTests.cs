/*
 * Runs the park, pass and notice syncs against the in-process server and checks what gets stored.
 * It then checks that a rename on the server reaches the local parks table. Finally, with every
 * Flurl request made to time out, a failed sync must leave the stored rows as they were. Server
 * data is reset in finally.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Models;
using Flurl.Http.Testing;
using Xunit;

namespace calsato.Tests
{
    public class SyncTests
    {
        /// <summary>
        /// The table name is joined into the SQL directly; only the literal names in this file are
        /// passed in.
        /// </summary>
        private static int Count(string table) => App.Connection.ExecuteScalar<int>("SELECT COUNT(*) FROM " + table);

        [Fact]
        public async Task SyncStoresTheServersDataOnceFollowsChangesAndKeepsItWhenTheServerIsGone()
        {
            AppStart.FreshInstall();
            AppStart.Start();
            try
            {
                Assert.True((await App.GeneralSync.SyncAll(new CancellationTokenSource())).IsNoError());
                Assert.True((await App.GeneralSync.SyncPasses(new CancellationTokenSource())).IsNoError());
                Assert.True((await App.GeneralRS.AdapterNotices(new CancellationTokenSource())).IsNoError());

                Assert.Equal(AppStart.Server.Data.Parks.Count, Count("parks"));
                // Row counts of eight tables, in this order; each must be above zero.
                var stored = new[] { "fees", "units", "downloads", "gallery", "rel_amenities", "park_passes", "notices", "rel_notices" }.Select(Count).ToArray();
                Assert.All(stored, n => Assert.True(n > 0));
                // A sync date is recorded for the notices, park_passes and parks tables.
                Assert.Equal(new[] { "notices", "park_passes", "parks" }, App.Connection.Table<SyncDate>().Select(s => s.TableName).OrderBy(n => n));

                AppStart.Server.Data.UpdatePark("granite-lake", p => p.Name = "Granite Lake Recreation Area");
                await App.GeneralSync.SyncAll(new CancellationTokenSource());

                // Repeating SyncAll must not add rows: the counts of the first five tables match
                // the first sync.
                Assert.Equal(stored.Take(5), new[] { "fees", "units", "downloads", "gallery", "rel_amenities" }.Select(Count));
                Assert.Equal("Granite Lake Recreation Area", App.Connection.Table<Parks>().First(p => p.Tag == "granite-lake").Name);

                using (var http = new HttpTest())
                {
                    // Within the using block, HttpTest intercepts Flurl calls, and SimulateTimeout
                    // makes each of them fail with a timeout.
                    http.SimulateTimeout();
                    Assert.False((await App.GeneralSync.SyncAll(new CancellationTokenSource())).IsNoError());
                }
                // The failed sync leaves the parks and fees already stored in place.
                Assert.Equal(AppStart.Server.Data.Parks.Count, Count("parks"));
                Assert.Equal(stored[0], Count("fees"));
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }
    }
}
