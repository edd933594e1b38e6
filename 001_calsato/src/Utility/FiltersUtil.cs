using Plugin.Connectivity;
using calsato.Data.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Utility
{
    public static partial class FiltersUtil
    {
        // so we have something to use to log
        public static string TAG = "FiltersUtil";

        /// <summary>
        /// The leading spaces are part of the values, so any comparison must include them.
        /// </summary>
        public static readonly string OPEN_PARKS_ONLY = " Open Parks";
        public static readonly string CLOSED_PARKS_ONLY = " Closed Parks";
        public static readonly string NO_BURN_BANS = " No Burn Bans";

        public static readonly List<string> ParkAlerts = new List<string> { OPEN_PARKS_ONLY, CLOSED_PARKS_ONLY, NO_BURN_BANS };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadFilters()
        {
            Logger.Info(TAG, "LoadFilters() - started...");
            // The JSON is read before the lists are cleared and before the preference file is
            // checked.
            String parkFiltersJson = Preferences.Get(Constants.FILTERS_TOKEN, "");
            // The lists are cleared first, so a missing or unparsable preference leaves them
            // empty.
            Parks.ParkFilters.AnnualPass.Clear();
            Parks.ParkFilters.AnnualPassWithUIP.Clear();
            Parks.ParkFilters.PassRecreationalOptions.Clear();
            Parks.ParkFilters.AssetTypes.Clear();
            App.Filters = new List<FilterGroupJson>();

            if (!Preference.IsPreferenceFileCreated)
                Preference.InitializeSharedPreference();

            // get the json string - if empty string, then force tab index on the filter listview to 1, this is only for UI
            if(parkFiltersJson.Length == 0)
                Parks.ParkFilters.IsEmptyPreference = true;

            // The Length check repeats what IsNullOrEmpty already covers.
            if (!string.IsNullOrEmpty(parkFiltersJson) && (parkFiltersJson.Length > 0))
            {
                Logger.Debug(TAG, "LoadFilters() - DELETE ME parkFiltersJson:{0},", parkFiltersJson);
                //meaning the preference has data, then parse the Json
                List<FilterGroupJson> filterGroupsJson = JsonConvert.DeserializeObject<List<FilterGroupJson>>(parkFiltersJson);

                if(filterGroupsJson != null) {
                    App.Filters = filterGroupsJson;
                    // just build datasource based on the groups passed in. principle - 1 group = 1 list
                    foreach (FilterGroupJson filterGroup in filterGroupsJson)
                    {
                        if (filterGroup != null && filterGroup.Items != null)
                        {
                            if(string.IsNullOrEmpty(filterGroup.Type)) { // really dont want this to happen
                                Logger.Error(TAG, "LoadFilters() - No filter type on item {0}.", filterGroup.ToString());
                                continue;
                            }
                            // get all the items
                            List<FilterItem> items = filterGroup.Items; // subset of everything

                            // Each group adds its items to AssetTypes, so the items of every valid
                            // group remain. AnnualPass and the other cleared lists are not
                            // refilled here.
                            Parks.ParkFilters.AssetTypes.AddRange(items);
                        } // end: filtergroup not empty                        
                    } // end for: loop thru filter groups
                } // end if: filtergroups not empty
            } // end if: preference not empty
        } // end method :LoadFilters

        /**
         * Attempts to retrieve Park Filters from the Preference.
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReloadFilters()
        {
            // Initializes the preference file even if it already exists, then reloads.
            Preference.InitializeSharedPreference();
            FiltersUtil.LoadFilters();
        }

        /**
            * Sends a call to the API to retrieve the filters.
            */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async static void RetrieveFilters()
        {
            // Declared async void, so callers cannot await it and its exceptions are not returned
            // to them. Blank filters are still stored, and then ClearFilters removes the key and
            // reloads empty lists; other filters are loaded.
            var networkConnection = Xamarin.Essentials.Connectivity.NetworkAccess;

            var filters = await ExecFilterApiCallAsync();
            Preferences.Set(Constants.FILTERS_TOKEN, filters);

            if (!string.IsNullOrWhiteSpace(filters))
            {
                Logger.Debug(TAG, "RetrieveFilters() - Logging the filters coming back: {0}", filters);
                LoadFilters();
            } else {
                FiltersUtil.ClearFilters();
            }
        }


        /**
            * Clears the filters.
            */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearFilters()
        {
            // Removes the stored filters and reloads, leaving the lists empty and
            // IsEmptyPreference set to true.
            Logger.Debug(TAG, "ClearFilters() - Clearing filter data.");

            Preferences.Remove(Constants.FILTERS_TOKEN);

            LoadFilters();
        }
    }
}
