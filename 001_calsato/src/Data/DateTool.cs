using System;
using System.Globalization;

namespace calsato.Data
{
    /// <summary>
    /// Date texts shown with the events.
    /// </summary>
    public static class DateTool
    {
        /// <summary>
        /// The month's name (1 = January) in the current culture; the caller adds the year.
        /// </summary>
        public static string GetMonthName(int month)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
        }

        /// <summary>
        /// An event's date ("yyyy-MM-dd") as a long date, followed by its time text when there is
        /// one, e.g. "Saturday, January 9, 2027, 10:00 AM - 12:00 PM". A date that does not parse
        /// is shown as given.
        /// </summary>
        public static string EventDate(string date, string time)
        {
            var text = DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day)
                ? day.ToString("D", CultureInfo.CurrentCulture)
                : date;
            return string.IsNullOrEmpty(time) ? text : text + ", " + time;
        }

        /// <summary>
        /// "past", "today" or "upcoming" for an event's date ("yyyy-MM-dd") against today's.
        /// </summary>
        public static string CalculatedTense(string date)
        {
            var day = DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            return day < DateTime.Today ? "past" : day == DateTime.Today ? "today" : "upcoming";
        }
    }
}
