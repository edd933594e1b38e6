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
        public static string ConvertMonthToMonthYear(int month)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
        }
    }
}
