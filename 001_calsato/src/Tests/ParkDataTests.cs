using System;
using System.Threading;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.Data.Utility;
using calsato.Utility;
using Xamarin.Forms;

namespace calsato.Tests
{
    /// <summary>
    /// Park and notice data tests.
    /// </summary>
    public static class ParkDataTests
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
            var park = App.Connection.Find<Parks>(id);
            Console.WriteLine(park.ToString());
        }

        /// <summary>
        /// Print sync dates.
        /// </summary>
        public static void PrintSyncDates()
        {
            var dates = SyncDateRepo.GetSyncDates(App.Connection);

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
            DBHelper.UpdateSyncDate(Constants.SERVICE_SYNCDATE_NEWS, new System.DateTime(2018, 01, 01));
            UpdateNoticesData();
        }

        /// <summary>
        /// Update Notice data.
        /// </summary>
        public static void UpdateNoticesData()
        {
            // bypassCache skips any cached notices. Wait blocks until the fetch ends and rethrows
            // a failure wrapped in AggregateException.
            var task = App.GeneralRS.AdapterNotices(new CancellationTokenSource());
            task.Wait();

            // Null is how a failed sync shows up here. An empty list still counts as success and
            // prints nothing.
            if(!task.Result.IsNoError())
            {
                Console.WriteLine("[TESTSET1] Sync failed!");
                return;
            }

            foreach (Notices o in ((NoticesList)task.Result.Data).Notices)
            {
                Console.WriteLine($"[TESTSET1] {o}");
            }
        }

        #endregion

    }
}
