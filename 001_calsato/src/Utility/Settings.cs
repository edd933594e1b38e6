using System;
using System.Collections.Generic;
using System.Linq;
using calsato.Data.Models;
using calsato.Data.Utility;
using SQLite;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms.Maps;

namespace calsato.Utility
{
    /// <summary>
    /// The app's state while it runs. The lists start as the local tables hold them and follow
    /// each sync from there; key/value settings are the device preferences (Xamarin.Essentials).
    /// A new database connection (a new start of the app) starts them again from its tables.
    /// </summary>
    public static class Settings
    {
        private static SQLiteConnection loadedFrom;
        private static Dictionary<string, Parks> allParks;
        private static List<ParkPass> passesSet;
        private static List<Notices> cNoticeSet;
        private static bool useParkSyncData;

        private static void Follow()
        {
            if (loadedFrom == App.Connection) return;
            loadedFrom = App.Connection;
            allParks = null;
            passesSet = null;
            cNoticeSet = null;
            useParkSyncData = false;
        }

        #region Parks
        /// <summary>
        /// The stored parks by id, with their child rows.
        /// </summary>
        public static Dictionary<string, Parks> AllParks
        {
            get { Follow(); return allParks ?? (allParks = DBHelper.RetrieveAllParks().Result.ToDictionary(x => x.Id, x => x)); }
            set { Follow(); allParks = value; }
        }

        /// <summary>
        /// The parks a page lists by name; FillUnitData refreshes them from AllParks.
        /// </summary>
        public static List<Parks> NamedParks { get; set; }

        /// <summary>
        /// The activities of every park and the maps of every park, as stored.
        /// </summary>
        public static List<SubFeature> SubFeatures => App.Connection.Table<SubFeature>().ToList();
        public static List<Downloads> Maps => App.Connection.Table<Downloads>().ToList().Where(DownloadsUtil.IsMap).ToList();

        /// <summary>
        /// Each park's opening schedule by park id, from the last parks pull.
        /// </summary>
        public static Dictionary<string, string> Seasons { get; set; }

        public static State State { get; set; }
        public static bool IsTXState { get; set; }
        public static string CurrentParkId { get; set; }

        /// <summary>
        /// Set once the parks were retrieved: a notices update then checks the parks as well.
        /// </summary>
        public static bool UseParkSyncData
        {
            get { Follow(); return useParkSyncData; }
            set { Follow(); useParkSyncData = value; }
        }
        public static string ParksErrorText { get; set; }
        #endregion

        #region Passes and notices
        public static List<ParkPass> PassesSet
        {
            get { Follow(); return passesSet ?? (passesSet = App.Connection.Table<ParkPass>().ToList()); }
            set { Follow(); passesSet = value; }
        }

        /// <summary>
        /// The notices as last synced, the most recent first.
        /// </summary>
        public static List<Notices> CNoticeSet
        {
            get { Follow(); return cNoticeSet ?? (cNoticeSet = DBHelper.GetCNoticeRecentList(int.MaxValue).Result); }
            set { Follow(); cNoticeSet = value; }
        }

        /// <summary>
        /// The notices of the main menu.
        /// </summary>
        public static Queue<Notices> NewsMenuQueue { get; set; }

        public static bool ParkNoticeError { get; set; }
        public static string ParkNoticeErrorText { get; set; }
        #endregion

        #region Sync dates
        public static DateTime LastDateSync_News { get; set; }
        public static DateTime LastDateSync_Passes { get; set; }
        public static DateTime LastDateSync_Parks { get; set; }
        #endregion

        #region Near me
        /// <summary>
        /// The device's location of the last near-me search.
        /// </summary>
        public static Position MyPosition { get; set; }

        /// <summary>
        /// The near-me ids switched on, in ascending order; none by default.
        /// </summary>
        public static double[] ParkNearMetersList => Preferences.Get(nameof(ParkNearMetersList), "")
            .Split(',').Where(s => s.Length > 0).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();

        /// <summary>
        /// "true" or Constants.SHOW_PARKS_NEAR_ME_FASLE.
        /// </summary>
        public static object ShowParksNearMeKey => Preferences.Get(nameof(ShowParksNearMeKey), "true");
        #endregion

        #region Account
        /// <summary>
        /// Set once the user chose to go on as a visitor rather than sign in (CreateAccountPopup).
        /// </summary>
        public static bool AsVisitor { get; set; }
        #endregion
    }

    /// <summary>
    /// The state whose parks the app shows.
    /// </summary>
    public class State
    {
        public string Name { get; set; }
    }
}
