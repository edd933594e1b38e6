/*
 * Pairs a Parks record with a date under the JSON keys park and date. Both properties are
 * write-only, and the parameterless constructor leaves the park null and the date at
 * DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class ParkDate
    {
        Parks park = null;
        DateTime date;

        [JsonProperty("park")]
        public Parks Park
        {
            set { park = value; }
        }

        [JsonProperty("date")]
        public DateTime Date
        {
            set { date = value; }
        }

        public ParkDate() { }

        public ParkDate(Parks park, DateTime date)
        {
            Park = park;
            Date = date;
        }
    }
}
