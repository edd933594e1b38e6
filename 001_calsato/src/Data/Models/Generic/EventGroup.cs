/*
 * A list of one month's events that also carries a heading built from the month name and the year,
 * plus the park the events belong to.
 */
using System.Collections.Generic;

namespace calsato.Data.Models.Generic
{
    public class EventGroup : List<Event>
    {
        private string _monthYear;
        private int _year = 0, _month = 0;
        public string MonthYear { get => _monthYear; set => _monthYear = value; }
        public int Year { get => _year; set => _year = value; }
        public int Month { get => _month; set => _month = value; }

        /// <summary>
        /// The park whose events these are, and its id.
        /// </summary>
        public string ParkUnitId { get; set; }
        public Parks Park { get; set; }

        public EventGroup(int year, int month, List<Event> events)
        {
            Year = year;
            Month = month;
            // List.AddRange throws ArgumentNullException if events is null, so callers must pass a
            // list, even an empty one.
            this.AddRange(events);
            var monthVal = DateTool.GetMonthName(month);
            // MonthYear is set only here, so later changes to Year or Month leave the heading as
            // it was built.
            MonthYear = $"{monthVal} {year}";
        }
    }
}
