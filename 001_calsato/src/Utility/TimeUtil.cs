using System;

namespace calsato.Utility
{
    /// <summary>
    /// The parks department keeps its dates in US Central time; these convert UTC to it and back.
    /// </summary>
    public static class TimeUtil
    {
        public static readonly string TIME_ZONE = "America/Chicago";

        public static DateTime ConvertUtcToCentral(DateTime utc)
        {
            return TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.SpecifyKind(utc, DateTimeKind.Utc), TIME_ZONE);
        }

        public static DateTime ConvertCentralToUtc(DateTime central)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(central, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById(TIME_ZONE));
        }
    }
}
