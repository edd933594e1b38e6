using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using Xamarin.Forms;

namespace calsato.Utility
{
    public static class GeneralUtil
    {
        // so we have something to use to log
        public static string TAG = "GeneralUtil";

        /// <summary>
        /// Returns the local device clock, not a network time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async Task<DateTime> GetNistTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async static Task<bool> IsConnectedToInternet()
        {
            return false;
        }


    #region Home Screen Menu Option Methods
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadMenuItems()
        {
            // these are the items that "live" on the shell
            UserContext user = App.UserContext;

            // With no stored user, the menu labels keep their previous values.
            if (null == user)
            {
                return;
            }

            userUI.nameLbl = user.Username;
            userUI.emailLbl = user.DisplayableId;
            // it is OK that this doesn't have a time, it is none-sensical to have a timestamp here since
            // this value is obtainable from dashboard.
            userUI.downloadUpdatesLbl = "";

            // parks processed
            var parksProcessed = App.Connection.Table<Parks>().Where(x => x.Modified != null).Count();
            // Counts parks that have a Modified value, e.g. "12 Parks Updated".
            userUI.parksDataLbl = parksProcessed + " Parks Updated";

            // last sync date
            // it is OK that this doesn't have a time, it is none-sensical to have a timestamp here since
            // this value is obtainable from dashboard.
            userUI.lastSyncLbl = "";
        }

        /// <summary>
        /// Empty, so calling it has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetShell(string tabItem)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetShellTab()
        {
        }
        #endregion
    } // class GeneralUtil

    /// <summary>
    /// The signed-in user's labels of the menu.
    /// </summary>
    public static class userUI
    {
        public static string nameLbl;
        public static string emailLbl;
        public static string downloadUpdatesLbl;
        public static string parksDataLbl;
        public static string lastSyncLbl;
    }
} // namespace calsato.Utility
