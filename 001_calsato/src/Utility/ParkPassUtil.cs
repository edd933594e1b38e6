using System;
using System.Collections.Generic;
using System.Globalization;
using calsato.Data.API;
using calsato.Data.Models;
using calsato.Data.ViewModel;

namespace calsato.Utility
{
    public static class ParkPassUtil
    {
        public static string TAG = "ParkPassUtil ";

        /// <summary>
        /// Pass sync has no ordering dependency on other syncs.
        /// </summary>
        public static void RetrieveAllParkPassAndUpdateSyncDate()
        {
            // order doesnt matter for parkpasses. Start sync
            ParkPassUtil.RetrieveParkPasses();
        }

        /// <summary>
        /// Skipped entirely when IsTXState is set. Each fetched pass replaces any local pass with
        /// the same PassLabelId and is inserted at the front, so the fetched order ends up
        /// reversed, e.g. [A, B] becomes [B, A, ...].
        /// </summary>
        public static async void RetrieveParkPasses()
        {
            if (Settings.IsTXState)
            {
                return;
            }

            if (Settings.PassesSet == null)
            {
                Settings.PassesSet = new List<ParkPass>();
            }
            Connectivity connectivity = await App.CheckConnectivity();
            if (!connectivity.Connected)
            {
                return;
            }

            await APIHelper.GetParkPasses();

            calsato.Data.ViewModel.Connectivity connectivity1 = await App.CheckConnectivity(false);
            if (!connectivity1.Connected)
            {
                // connection failed
                return;
            }

            ResultValue result = new ResultValue { Result = -1, ErrorMessage = Lang.No_Internet};
            result.Result = DBHelper.Save(APIHelper.PassesSet);
            result.Success = false;
            result.ErrorMessage = "";
            // Zero saved rows also counts as a failure here.
            if (result.Result <= 0)
            {
                // save failure
                return;
            }
            foreach (ParkPass pass in APIHelper.PassesSet)
            {
                // remove if already existed
                foreach (ParkPass n_pass in Settings.PassesSet)
                {
                    if (n_pass.PassLabelId == pass.PassLabelId)
                    {
                        // The break is required: removing from the list inside its own foreach
                        // would throw on the next iteration.
                        Settings.PassesSet.Remove(n_pass);
                        break;
                    }
                }
                Settings.PassesSet.Insert(0, pass);
            }

            return;
        }

        /// <summary>
        /// Merges the details into existing passes: images, activities and purchase flags come from
        /// the server, while label, titles, description, limit and prices stay local. Passes not
        /// already held are ignored.
        /// </summary>
        public static async void RetrievePassDetails()
        {
            if (Settings.PassesSet == null)
            {
                Settings.PassesSet = new List<ParkPass>();
            }
            Connectivity connectivity = await App.CheckConnectivity();
            if (!connectivity.Connected)
            {
                return;
            }

            await APIHelper.GetParkPassDetails();
            calsato.Data.ViewModel.Connectivity connectivity1 = await App.CheckConnectivity(false);
            if (!connectivity1.Connected)
            {
                // connection failed
                Logr.D(Settings.ParksErrorText);
                return;
            }
            ResultValue result = new ResultValue { Result = -1, ErrorMessage = Lang.No_Internet};
            result.Result = DBHelper.Save(APIHelper.PassesSet);
            result.Success = false;
            result.ErrorMessage = "";
            if (result.Result <= 0)
            {
                // save failure
                return;
            }
            foreach (ParkPass pass in APIHelper.PassesSet)
            {
                int i;
                // remove if already existed
                for (i =0; i < Settings.PassesSet.Count; i++)
                {
                    ParkPass n_pass = Settings.PassesSet[i];
                    if (n_pass.PassLabelId == pass.PassLabelId)
                    {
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
                            CenterTitle = n_pass.CenterTitle,
                            CenterTitleIconUrl = n_pass.CenterTitleIconUrl,
                            Description = n_pass.Description,
                            PassLabelId = n_pass.PassLabelId,
                            IMobilePurchaseLimitPerTransaction = n_pass.IMobilePurchaseLimitPerTransaction,
                            Prices = n_pass.Prices
                        };
                        Settings.PassesSet.RemoveAt(i);
                        Settings.PassesSet.Insert(i, insert);
                        string key = string.Format(Constants.PASS_DATE_KEY, insert.PassLabelId);
                        // Without a saved date, the current UTC time is used.
                        DateTime savedDate = Settings.ContainsKey(key) ? Settings.Get<DateTime>(key) : DateTime.UtcNow;

                        // Entered only when the sales end falls less than one day after the sales
                        // start.
                        if (pass.CalendarSalesStartDateTime.AddDays(1) > pass.CalendarSalesEndDateTime)
                        {
                            // two consective dates
                            // array of int
                            string[] SalesStartDateTime = pass.CalendarSalesStartDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture).Split('-');
                            string[] SalesEndDateTime = pass.CalendarSalesEndDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture).Split('-');
                            if (SalesStartDateTime.Length == 3 && SalesEndDateTime.Length == 3)
                            {
                                int year1 = int.Parse(SalesStartDateTime[0].ToString());
                                int month1 = int.Parse(SalesStartDateTime[1].ToString());
                                int day1 = int.Parse(SalesStartDateTime[2].ToString());

                                int year2 = int.Parse(SalesEndDateTime[0].ToString());
                                int month2 = int.Parse(SalesEndDateTime[1].ToString());
                                int day2 = int.Parse(SalesEndDateTime[2].ToString());

                                // the event where they are the same dates
                                if(year1 == year2 && month1 == month2 && day1 == day2)
                                {
                                    // This return leaves the whole method, so passes after this
                                    // one are not merged.
                                    return;
                                }
                                DateTime previous;
                                if (DateTime.TryParse(savedDate.ToString(), out previous))
                                {
                                    savedDate = TimeUtil.convertTimeReverseString(previous);
                                }
                                else
                                {
                                    savedDate = DateTime.UtcNow;
                                }

                                // timezone = true
                                // compare with current time to update date
                                DateTime DateTimeNow = TimeUtil.convertTimeString(DateTime.UtcNow);
                                if (year2 > year1)
                                {
                                    if (Constants.DEBUG)
                                    {
                                        Logr.D($"RetrievePassDetails:- Total days is {DateTimeNow.Date.Day + (pass.CalendarSalesEndDateTime.Day - pass.CalendarSalesStartDateTime.Day)} ");
                                    }
                                    if (Constants.DEBUG)
                                    {
                                        Logr.D($"RetrievePassDetails:- Table: ParkPass, LabelID{pass.PassLabelId}, savedDate1 is {DateTimeNow.ToString()}, savedDate2 is {savedDate.ToString()} result1 is {DateTimeNow.Date != savedDate.Date}, result2 is {DateTimeNow.Day + (pass.CalendarSalesEndDateTime.Day - pass.CalendarSalesStartDateTime.Day) < 28}");
                                    }
                                    if (DateTimeNow.Date != savedDate.Date)
                                    {
                                        // Day-of-month arithmetic, e.g. today the 20th, start the
                                        // 31st, end the 1st gives 20 + (1 - 31) = -10, which is
                                        // under 28, so the date is updated.
                                        if (DateTimeNow.Day + (pass.CalendarSalesEndDateTime.Day - pass.CalendarSalesStartDateTime.Day) < 28)
                                        {
                                            UpdateParkPassSyncDate();
                                            if (Constants.DEBUG)
                                            {
                                                Logr.D($"RetrievePassDetails: Day/Week/Month/Year was different, cool.");
                                            }
                                        }
                                        else
                                        {
                                            if (Constants.DEBUG)
                                            {
                                                Logr.D($"RetrievePassDetails: Day was different, but different year");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (Constants.DEBUG)
                                        {
                                            Logr.D($"RetrievePassDetails: Day/Week/Month/Year was same, so didnt update");
                                        }
                                    }
                                }
                                else
                                {

                                    if (Constants.DEBUG)
                                    {
                                        Logr.D($"RetrievePassDetails: Total days is {DateTimeNow.Day - pass.CalendarSalesStartDateTime.Day + pass.CalendarSalesEndDateTime.Day}");
                                    }
                                    if (Constants.DEBUG)
                                    {
                                        Logr.D($"RetrievePassDetails: Table: ParkPass, LabelID{pass.PassLabelId}, savedDate1 is {DateTimeNow.ToString()}, savedDate2 is {savedDate.ToString()} result1 is {DateTimeNow.Date != savedDate.Date}, result2 is {DateTimeNow.Day - pass.CalendarSalesStartDateTime.Day + pass.CalendarSalesEndDateTime.Day < 28}");
                                    }
                                    if (DateTimeNow.Date != savedDate.Date)
                                    {
                                        // Same check written in a different order, e.g. today the
                                        // 10th, start the 5th, end the 6th gives 10 - 5 + 6 = 11.
                                        if (DateTimeNow.Day - pass.CalendarSalesStartDateTime.Day + pass.CalendarSalesEndDateTime.Day < 28)
                                        {
                                            UpdateParkPassSyncDate();
                                            if (Constants.DEBUG)
                                            {
                                                Logr.D($"RetrievePassdetails(): Day/Week/Month/Year was different, cool.");
                                            }
                                        }
                                        else
                                        {
                                            if (Constants.DEBUG)
                                            {
                                                Logr.D($"RetrievePassdetails(): Day was different, but different year");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (Constants.DEBUG)
                                        {
                                            Logr.D($"RetrievePassdetails(): Day/Week/Month/Year was same, so didnt update");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (Constants.DEBUG)
                                {
                                    Logr.D($"RetrievePassDetails(): for parkpass #{pass.PassLabelId} there is an error with the CalendarSalesStartDateTime or CalendarSalesEndDateTime splitting by hyphen didnt have three elements OR there is an error with the CalendarSalesEndDateTime must be the following day of CalendarSalesStartDateTime");
                                }
                            }
                        }

                        break;
                    }
                }
            }
            return;
        }


        /// <summary>
        /// Contains no awaits, so it runs to completion synchronously before returning to the
        /// caller.
        /// </summary>
        public static async void UpdateParkPassSyncDate()
        {
            DateTime dateTime = DateTime.Now;
            DBHelper.StartTransaction();
            DBHelper.UpdateSyncDate(Constants.SERVICE_SYNCDATE_PASS, dateTime);
            Settings.LastDateSync_Park_Pass = dateTime;
            DBHelper.CommitTransaction();
            return;
        }
    }
}
