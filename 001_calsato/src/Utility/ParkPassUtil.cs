/*
 * Brings park pass data from the server into the database and into Settings.PassesSet, and stamps
 * the pass sync date. RetrieveParkPasses moves fetched passes to the front of the list.
 * RetrievePassDetails rebuilds matching passes in place: image, activity and purchase-note fields
 * come from the fetched copy, and label, title, text, prices and limit come from the stored one.
 * It can also restamp the sync date from a pass's sales window. Each fetch checks connectivity
 * before and after the API call and stops silently on loss, or when the save count is zero or
 * less. All the public async methods are async void, so callers cannot wait for them to finish.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using calsato.Data.API;
using calsato.Data.Models;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using Preferences = Xamarin.Essentials.Preferences;

namespace calsato.Utility
{
    public static class ParkPassUtil
    {
        public static string TAG = "ParkPassUtil ";

        /// <summary>
        /// Pass sync has no ordering dependency on other syncs. The date is stamped as the sync
        /// starts, as for the parks.
        /// </summary>
        public static void RetrieveAllParkPassAndUpdateSyncDate()
        {
            // order doesnt matter for parkpasses. Start sync
            ParkPassUtil.RetrieveParkPasses();
            // RetrieveParkPasses returns to this caller at its first incomplete await, so the date
            // is stamped while the fetch and save are still pending.
            ParkPassUtil.UpdateParkPassSyncDate();
        }

        public static async void RetrieveParkPasses()
        {
            // When IsTXState is set, passes are not synced at all and PassesSet is left as it is.
            if (Settings.IsTXState)
            {
                return;
            }

            // A null list is replaced first, so the merge below and later readers get an empty
            // list even when the method returns early for lack of a connection.
            if (Settings.PassesSet == null)
            {
                Settings.PassesSet = new List<ParkPass>();
            }
            Connectivity connectivity = await RestUtil.GetConnectivityStatus();
            if (!connectivity.IsConnected)
            {
                return;
            }

            // Fills APIHelper.PassesSet. A dropped connection during the call is detected only by
            // the recheck that follows.
            await APIHelper.GetParkPasses();

            calsato.Data.ViewModel.Connectivity connectivity1 = await RestUtil.GetConnectivityStatus();
            if (!connectivity1.IsConnected)
            {
                // connection failed
                return;
            }

            ResultValue result = new ResultValue { Val = -1, Message = AppResource.No_Internet};
            result.Val = DBHelper.Save(APIHelper.PassesSet);
            result.Success = false;
            result.Message = "";
            // Unlike the notices sync, a save of zero rows counts as failure here and nothing is
            // merged.
            if (result.Val <= 0)
            {
                // save failure
                return;
            }
            // Each fetched pass removes the first stored pass with its Id and is inserted at the
            // front. Fetched A, B, C therefore end up as C, B, A ahead of the remaining stored
            // passes.
            foreach (ParkPass pass in APIHelper.PassesSet)
            {
                // remove if already existed
                foreach (ParkPass n_pass in Settings.PassesSet)
                {
                    if (n_pass.Id == pass.Id)
                    {
                        Settings.PassesSet.Remove(n_pass);
                        // Leaving the loop right after Remove is required: continuing a foreach
                        // over a list it has just changed would throw.
                        break;
                    }
                }
                Settings.PassesSet.Insert(0, pass);
            }

            return;
        }

        public static async void RetrievePassDetails()
        {
            if (Settings.PassesSet == null)
            {
                Settings.PassesSet = new List<ParkPass>();
            }
            Connectivity connectivity = await RestUtil.GetConnectivityStatus();
            if (!connectivity.IsConnected)
            {
                return;
            }

            // Fills APIHelper.PassesSet with the detail records used for the merge below.
            await APIHelper.GetParkPassDetails();
            calsato.Data.ViewModel.Connectivity connectivity1 = await RestUtil.GetConnectivityStatus();
            if (!connectivity1.IsConnected)
            {
                // connection failed
                Logger.Debug(Settings.ParksErrorText);
                return;
            }
            ResultValue result = new ResultValue { Val = -1, Message = AppResource.No_Internet};
            // The detail records are saved before the merge; a count of zero or less ends the
            // method with PassesSet unchanged.
            result.Val = DBHelper.Save(APIHelper.PassesSet);
            result.Success = false;
            result.Message = "";
            if (result.Val <= 0)
            {
                // save failure
                return;
            }
            // Only fetched passes whose Id is already in Settings.PassesSet are touched. Detail
            // records with new Ids are saved but not added to the list.
            foreach (ParkPass pass in APIHelper.PassesSet)
            {
                int i;
                // remove if already existed
                for (i =0; i < Settings.PassesSet.Count; i++)
                {
                    ParkPass n_pass = Settings.PassesSet[i];
                    if (n_pass.Id == pass.Id)
                    {
                        // The merged pass takes activities, images, the refund reason and the
                        // website flag from the fetched record, and label, title, icon, text, Id,
                        // purchase limit and prices from the stored pass.
                        ParkPass insert = new ParkPass
                        {
                            Activities = pass.Activities,
                            HeaderImageUrl = pass.HeaderImageUrl,
                            HeaderImageThumbnailUrl = pass.HeaderImageThumbnailUrl,
                            HeroImageUrl = pass.HeroImageUrl,
                            HeroImageThumbnailUrl = pass.HeroImageThumbnailUrl,
                            OnlyRefundReason = pass.OnlyRefundReason,
                            SeeWebsiteToPurchase = pass.SeeWebsiteToPurchase,
                            LabelId = n_pass.LabelId,
                            Title = n_pass.Title,
                            CenterTitleIconUrl = n_pass.CenterTitleIconUrl,
                            Text = n_pass.Text,
                            Id = n_pass.Id,
                            IMobilePurchaseLimitPerTransaction = n_pass.IMobilePurchaseLimitPerTransaction,
                            Prices = n_pass.Prices
                        };
                        // RemoveAt then Insert at the same index keeps the pass in its position in
                        // the list.
                        Settings.PassesSet.RemoveAt(i);
                        Settings.PassesSet.Insert(i, insert);
                        // The key is PASS_DATE_KEY formatted with the pass Id. Without a stored
                        // value the current UTC time is used.
                        string key = string.Format(Constants.PASS_DATE_KEY, insert.Id);
                        DateTime savedDate = Preferences.ContainsKey(key) ? Preferences.Get(key, DateTime.UtcNow) : DateTime.UtcNow;

                        // True when the sales end is less than one day after the start, or before
                        // it. Only such short windows go on to the date checks.
                        if (pass.CalendarSalesStartDateTime.AddDays(1) > pass.CalendarSalesEndDateTime)
                        {
                            // two consective dates
                            // array of int
                            string[] SalesStartDateTime = pass.CalendarSalesStartDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture).Split('-');
                            string[] SalesEndDateTime = pass.CalendarSalesEndDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture).Split('-');
                            if (SalesStartDateTime.Length == 3 && SalesEndDateTime.Length == 3)
                            {
                                int year1 = int.Parse(SalesStartDateTime[0]);
                                int month1 = int.Parse(SalesStartDateTime[1]);
                                int day1 = int.Parse(SalesStartDateTime[2]);

                                int year2 = int.Parse(SalesEndDateTime[0]);
                                int month2 = int.Parse(SalesEndDateTime[1]);
                                int day2 = int.Parse(SalesEndDateTime[2]);

                                // the event where they are the same dates
                                if(year1 == year2 && month1 == month2 && day1 == day2)
                                {
                                    // This pass has no sales dates to follow; the passes after
                                    // it are still merged.
                                    break;
                                }
                                DateTime previous;
                                // The saved date goes through ToString and TryParse. When parsing
                                // succeeds it is converted from Central time to UTC; otherwise it
                                // falls back to the current UTC time.
                                if (DateTime.TryParse(savedDate.ToString(), out previous))
                                {
                                    savedDate = TimeUtil.ConvertCentralToUtc(previous);
                                }
                                else
                                {
                                    savedDate = DateTime.UtcNow;
                                }

                                // timezone = true
                                // compare with current time to update date
                                DateTime DateTimeNow = TimeUtil.ConvertUtcToCentral(DateTime.UtcNow);
                                // A later end year means the window crosses a year boundary, e.g.
                                // a start of Dec 31 and an end of Jan 1.
                                if (year2 > year1)
                                {
                                    if (Constants.DEBUG)
                                    {
                                        Logger.Debug($"RetrievePassDetails:- Total days is {DateTimeNow.Date.Day + (pass.CalendarSalesEndDateTime.Day - pass.CalendarSalesStartDateTime.Day)} ");
                                    }
                                    if (Constants.DEBUG)
                                    {
                                        Logger.Debug($"RetrievePassDetails:- Table: ParkPass, LabelID{pass.Id}, savedDate1 is {DateTimeNow.ToString()}, savedDate2 is {savedDate.ToString()} result1 is {DateTimeNow.Date != savedDate.Date}, result2 is {DateTimeNow.Day + (pass.CalendarSalesEndDateTime.Day - pass.CalendarSalesStartDateTime.Day) < 28}");
                                    }
                                    if (DateTimeNow.Date != savedDate.Date)
                                    {
                                        // Day arithmetic across the boundary, e.g. today the 10th,
                                        // start day 31 and end day 1 gives 10 + (1 - 31) = -20,
                                        // below 28, so the date is restamped.
                                        if (DateTimeNow.Day + (pass.CalendarSalesEndDateTime.Day - pass.CalendarSalesStartDateTime.Day) < 28)
                                        {
                                            UpdateParkPassSyncDate();
                                            if (Constants.DEBUG)
                                            {
                                                Logger.Debug($"RetrievePassDetails: Day/Week/Month/Year was different, cool.");
                                            }
                                        }
                                        else
                                        {
                                            if (Constants.DEBUG)
                                            {
                                                Logger.Debug($"RetrievePassDetails: Day was different, but different year");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (Constants.DEBUG)
                                        {
                                            Logger.Debug($"RetrievePassDetails: Day/Week/Month/Year was same, so didnt update");
                                        }
                                    }
                                }
                                else
                                {

                                    if (Constants.DEBUG)
                                    {
                                        Logger.Debug($"RetrievePassDetails: Total days is {DateTimeNow.Day - pass.CalendarSalesStartDateTime.Day + pass.CalendarSalesEndDateTime.Day}");
                                    }
                                    if (Constants.DEBUG)
                                    {
                                        Logger.Debug($"RetrievePassDetails: Table: ParkPass, LabelID{pass.Id}, savedDate1 is {DateTimeNow.ToString()}, savedDate2 is {savedDate.ToString()} result1 is {DateTimeNow.Date != savedDate.Date}, result2 is {DateTimeNow.Day - pass.CalendarSalesStartDateTime.Day + pass.CalendarSalesEndDateTime.Day < 28}");
                                    }
                                    if (DateTimeNow.Date != savedDate.Date)
                                    {
                                        // Same-year case, e.g. today the 20th, start day 14 and
                                        // end day 15 gives 20 - 14 + 15 = 21 and restamps; on the
                                        // 28th the sum is 29 and nothing changes.
                                        if (DateTimeNow.Day - pass.CalendarSalesStartDateTime.Day + pass.CalendarSalesEndDateTime.Day < 28)
                                        {
                                            UpdateParkPassSyncDate();
                                            if (Constants.DEBUG)
                                            {
                                                Logger.Debug($"RetrievePassdetails(): Day/Week/Month/Year was different, cool.");
                                            }
                                        }
                                        else
                                        {
                                            if (Constants.DEBUG)
                                            {
                                                Logger.Debug($"RetrievePassdetails(): Day was different, but different year");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (Constants.DEBUG)
                                        {
                                            Logger.Debug($"RetrievePassdetails(): Day/Week/Month/Year was same, so didnt update");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (Constants.DEBUG)
                                {
                                    Logger.Debug($"RetrievePassDetails(): for parkpass #{pass.Id} there is an error with the CalendarSalesStartDateTime or CalendarSalesEndDateTime splitting by hyphen didnt have three elements OR there is an error with the CalendarSalesEndDateTime must be the following day of CalendarSalesStartDateTime");
                                }
                            }
                        }

                        // Stops at the first stored pass with a matching Id and moves on to the
                        // next fetched record.
                        break;
                    }
                }
            }
            return;
        }


        /// <summary>
        /// Has no await, so despite being async void it completes synchronously before returning to
        /// its caller.
        /// </summary>
        public static async void UpdateParkPassSyncDate()
        {
            DateTime dateTime = DateTime.Now;
            DBHelper.StartTransaction();
            // Stores local time in the database under the pass service key and mirrors it in
            // LastDateSync_Passes, inside one transaction.
            DBHelper.UpdateSyncDate(Constants.SERVICE_SYNCDATE_PASS, dateTime);
            Settings.LastDateSync_Passes = dateTime;
            DBHelper.CommitTransaction();
            return;
        }
    }
}
