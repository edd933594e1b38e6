/*
 * Looks up special annual passes in the local fees table. The static constructor fills
 * SpecialFeeParks with the eight pass names once, before the class is first used. Each Retrieve
 * method returns every Fees row whose Type contains a fixed part of one of those names. The result
 * is a new list, and it is empty when nothing matches.
 */
using calsato.Data.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using calsato.Data.ViewModel;
using calsato.Data;

namespace calsato.Utility
{
    public static class FeesUtil
    {
        // so we have something to use to log
        public static string TAG = "FeeUtil";

        //query results
        public static readonly List<string> SpecialFeeParks;

        static FeesUtil()
        {
            // used to determine if we show fees on details page
            SpecialFeeParks = new List<string>()
            {
                "Annual Urban Indigent Pass (UIP) Authorization",
                "Annual Statewide US Military Pass Authorization",
                "Annual Mobility-Impaired Texas Disabled Veteran's Pass Authorization",
                "Annual TX Blind and Disabled Residents Pass Authorization",
                "Annual 4th Grade Pass Authorization",
                "Annual Harvey County Pass Authorization",
                "Annual Irma County Pass Authorization",
                "Annual Tour & Education Program Pass"
            };
        }

        // Retrieve a specific pass 'off the grid'.
        public static List<Fees> RetrieveUIPPass()
        {
            // This is a substring match. For example, a Type of "Annual Urban Indigent Pass (UIP)
            // Authorization" is returned, and so is any other fee whose Type names the same pass.
            return App.Connection.Table<Fees>()
                .Where(x => x.Type.Contains("Urban Indigent Pass"))
                .ToList<Fees>();
        }

        public static List<Fees> RetrieveMilitaryPass()
        {
            return App.Connection.Table<Fees>()
                .Where(x => x.Type.Contains("US Military Pass"))
                .ToList<Fees>();
        }

        public static List<Fees> RetrieveDisabledVeteransPass()
        {
            return App.Connection.Table<Fees>()
                .Where(x => x.Type.Contains("Disabled Veteran's Pass"))
                .ToList<Fees>();
        }

        public static List<Fees> RetrieveDisabledResidentPass()
        {
            return App.Connection.Table<Fees>()
                .Where(x => x.Type.Contains("Blind and Disabled Residents Pass"))
                .ToList<Fees>();
        }

        public static List<Fees> RetrieveFourthGradePass()
        {
            return App.Connection.Table<Fees>()
                .Where(x => x.Type.Contains("4th Grade Pass"))
                .ToList<Fees>();
        }

        /// <summary>
        /// This matches "Annual Tour &amp; Education Program Pass" by its middle words, so the
        /// Annual prefix and the Pass suffix are not needed.
        /// </summary>
        public static List<Fees> RetrieveTourPass()
        {
            return App.Connection.Table<Fees>()
                .Where(x => x.Type.Contains("Tour & Education Program"))
                .ToList<Fees>();
        }
    } // class FeesUtil
} // namespace calsato.Utility
