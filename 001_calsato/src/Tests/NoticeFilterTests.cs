/*
 * Console dumps of stored state for debugging: sync dates read through the database connection,
 * the current park's notices from Settings, and filter groups kept as JSON in Preferences under
 * Constants.FILTERS_TOKEN. Each method reads on its own and only writes to Console; nothing is
 * modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.Utility;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Tests
{
    /// <summary>
    /// Notice and filter data tests.
    /// </summary>
    public static class NoticeFilterTests
    {

        // Constant values
        public static string TAG = "TESTSET2";

        #region TEST

        /// <summary>
        /// Print sync dates.
        /// </summary>
        public static void PrintSyncDates()
        {
            // Prints the same key = date pairs as ParkDataTests.PrintSyncDates.
            var dates = SyncDateRepo.GetSyncDates(App.Connection);

            Console.WriteLine("NOTICES");
            foreach(string key in dates.Keys)
            {
                Console.WriteLine($"{key} = {dates[key]}");
            }
            // The blank line separates this block from the next dump in the console output.
            Console.WriteLine("");
        }

        /// <summary>
        /// Print notification.
        /// </summary>
        public static void PrintNotifications()
        {
            // Notices come from the park selected by Settings.CurrentParkId in Settings.AllParks,
            // and each is printed as "message : start".
            var notices = Settings.AllParks[Settings.CurrentParkId].Parks_Notices;

            Console.WriteLine("NOTICES (Park) IN SYSTEM");
            foreach (Notices o in notices)
            {
                Console.WriteLine($"{o.Message} : {o.Start}");
            }
            Console.WriteLine("");
        }

        /// <summary>
        /// Print notices.
        /// </summary>
        public static void PrintNotices()
        {
            var notices = Settings.CNoticeSet;

            Console.WriteLine("NOTICES");
            Console.WriteLine("");
        }

        /// <summary>
        /// Prints the filters token.
        /// </summary>
        public static async void PrintFiltersToken()
        {
            // An unset preference prints as an empty token, because the default is the empty
            // string.
            var token = Preferences.Get(Constants.FILTERS_TOKEN, "");
            Console.WriteLine($"Things To Do Filters Token: {token}");
        }

        /// <summary>
        /// Print filters.
        /// </summary>
        public static void PrintFilters()
        {
            // The "[]" default makes an unset preference deserialize to an empty list, so only the
            // header is printed.
            var filters = JsonConvert.DeserializeObject<List<FilterGroupJson>>(Preferences.Get(Constants.FILTERS_TOKEN, "[]"));

            Console.WriteLine("FILTERS 1");
            foreach(FilterGroupJson f in filters)
            {
                // For example, a group whose items are labelled Kayak and Hike prints as "Type =
                // Group - Kayak, Hike".
                Console.WriteLine($"{f.Type} = {f.Group} - {string.Join(", ", f.Items.Select(i => i.Label))}");
            }
        }

        #endregion

    }
}
