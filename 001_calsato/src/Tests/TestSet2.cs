using System;
using calsato.Services;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Tests
{
    /// <summary>
    /// Notice and filter data tests.
    /// </summary>
    public static class TestSet2
    {

        // Constant values
        public static string TAG = "TESTSET2";

        #region TEST

        /// <summary>
        /// Print sync dates.
        /// </summary>
        public static void PrintSyncDates()
        {
            // Prints the same key = date pairs as TestSet1.PrintSyncDates.
            var dates = PreferenceService.Instance.GetSyncDates();

            Console.WriteLine("NOTICES");
            foreach(string key in dates.Keys)
            {
                Console.WriteLine($"{key} = {dates[key]}");
            }
            Console.WriteLine("");
        }

        /// <summary>
        /// Print notification.
        /// </summary>
        public static void PrintNotifications()
        {
            // Reads the park currently held by App, so App.CurrentPark must be set before this
            // runs.
            var notices = App.CurrentPark.Notices.InSystem;

            Console.WriteLine("NOTICES (Park) IN SYSTEM");
            foreach (NoticeItem o in notices)
            {
                Console.WriteLine($"{o.Message} : {o.BeginDate}");
            }
            Console.WriteLine("");
        }

        /// <summary>
        /// Print notices.
        /// </summary>
        public static void PrintNotices()
        {
            var notices = DataService.Instance.GetNotices();

            Console.WriteLine("NOTICES");
            Console.WriteLine("");
        }

        /// <summary>
        /// Prints the filters token.
        /// </summary>
        public static async void PrintFiltersToken()
        {
            var token = await DataService.Instance.GetThingsToDoFiltersToken();
            Console.WriteLine($"Things To Do Filters Token: {token}");
        }

        /// <summary>
        /// Print filters.
        /// </summary>
        public static void PrintFilters()
        {
            var filters = DataService.Instance.GetThingsToDoFilters();

            Console.WriteLine("FILTERS 1");
            // Each filter prints as "type = name - description".
            foreach(ThingsToDoFilter f in filters.Filters)
            {
                Console.WriteLine($"{f.FilterType} = {f.FilterName} - {f.FilterDescription}");
            }
        }

        #endregion

    }
}
