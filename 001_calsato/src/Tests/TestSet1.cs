using System;
using calsato.Services;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;

namespace calsato.Tests
{
    /// <summary>
    /// Park and notice data tests.
    /// </summary>
    public static class TestSet1
    {

        // Constant values
        public static string TAG = "TESTSET1";

        #region TEST

        /// <summary>
        /// Print park data for Abilene.
        /// </summary>
        public static void PrintParkAbilene()
        {
            PrintParkById("AbileneSPL");
        }

        /// <summary>
        /// Print park data for Ray Roberts Lake.
        /// </summary>
        public static void PrintParkRayRobertsLake()
        {
            PrintParkById("RayRobertsLakeSPRR");
        }


        /// <summary>
        /// Print park data.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public static void PrintParkById(string id)
        {
            var park = ParksAPIService.Instance.GetPark(id);
            Console.WriteLine(park.ToString());
        }

        /// <summary>
        /// Print sync dates.
        /// </summary>
        public static void PrintSyncDates()
        {
            var dates = PreferenceService.Instance.GetSyncDates();

            Console.WriteLine("NOTICES");
            foreach (string key in dates.Keys)
            {
                Console.WriteLine($"{key} = {dates[key]}");
            }
            Console.WriteLine("");
        }

        /// <summary>
        /// Reset Notice data sync date.
        /// </summary>
        public static void ResetNoticeSyncDate()
        {
            // Moves the NOTICES sync date back to a fixed past value, then forces a refetch. The
            // key must match the one PrintSyncDates lists.
            PreferenceService.Instance.SetSyncDate("NOTICES", new System.DateTime(2018, 01, 01));
            UpdateNoticesData();
        }

        /// <summary>
        /// Update Notice data.
        /// </summary>
        public static void UpdateNoticesData()
        {
            // bypassCache skips any cached notices. Wait blocks until the fetch ends and rethrows
            // a failure wrapped in AggregateException.
            var task = DataService.Instance.GetNoticesAsync(bypassCache: true);
            task.Wait();

            // Null is how a failed sync shows up here. An empty list still counts as success and
            // prints nothing.
            if(task.Result == null)
            {
                Console.WriteLine("[TESTSET1] Sync failed!");
                return;
            }

            foreach (NoticeItem o in task.Result)
            {
                Console.WriteLine($"[TESTSET1] {o}");
            }
        }

        #endregion

    }
}
