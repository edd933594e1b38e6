// Stand-in for the parks web API: the events' web pages (events/{page}) and their calendar files
// (events/{page}.ics), made from the event data. The page's markup is the layout the app's
// EventDetailVM reads by XPath: the date items' fourth span, the location block's links, the
// third view-content block's description, the fourth col-sm-12 block's calendar link and the
// footer's contact.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace calsato.Server
{
    public static class EventPages
    {
        static readonly CultureInfo Us = CultureInfo.GetCultureInfo("en-US");

        /// <summary>The address of an event's page on the server at <paramref name="baseUrl"/>.</summary>
        public static string PageUrl(string baseUrl, EventRecord e) => baseUrl + "events/" + Uri.EscapeDataString(EventRecord.PageOf(e.Url));

        /// <summary>
        /// The page of an event held at <paramref name="park"/> on <paramref name="dates"/> (one
        /// event, or each date of a recurring one). Sections without data are left out: the
        /// description when the event has none, the map link when the park has no coordinates.
        /// </summary>
        public static string Html(string baseUrl, List<EventRecord> dates, ParkRecord park)
        {
            string H(string s) => WebUtility.HtmlEncode(s ?? "");
            var e = dates[0];
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(H(e.Title)).Append("</title></head>\n<body>\n");
            html.Append("<div class=\"col-sm-12\"><h1>").Append(H(e.Title)).Append("</h1></div>\n");

            html.Append("<div class=\"view-content\"><div class=\"expanded-row\">\n");
            foreach (var d in dates)
            {
                html.Append("<div class=\"date-item\"><span class=\"weekday\">").Append(d.Start.ToString("ddd", Us))
                    .Append("</span><span class=\"month\">").Append(d.Start.ToString("MMM", Us))
                    .Append("</span><span class=\"day\">").Append(d.Start.Day)
                    .Append("</span><span class=\"when\">").Append(H(When(d))).Append("</span></div>\n");
            }
            html.Append("</div></div>\n");

            html.Append("<div class=\"col-sm-12\"><div class=\"view-content\"><div class=\"location-details\"><h4><a href=\"")
                .Append(H(park?.Url)).Append("\">").Append(H(e.Location)).Append("</a></h4><p>")
                .Append(H(string.Join(", ", new[] { park?.Street, park?.City }.Where(s => !string.IsNullOrEmpty(s)))));
            if (park?.Latitude != null && park.Longitude != null)
            {
                html.Append(" <a href=\"https://maps.parks.example/?q=")
                    .Append(park.Latitude.Value.ToString(CultureInfo.InvariantCulture)).Append(',')
                    .Append(park.Longitude.Value.ToString(CultureInfo.InvariantCulture)).Append("\">Map</a>");
            }
            html.Append("</p></div></div></div>\n");

            html.Append("<div class=\"col-sm-12\"><div class=\"view-content\">");
            if (!string.IsNullOrEmpty(e.Description))
            {
                html.Append("<div itemprop=\"description articleBody\"><p>").Append(H(e.Description)).Append("</p></div>");
            }
            html.Append("</div></div>\n");

            html.Append("<div class=\"col-sm-12\"><a href=\"").Append(H(PageUrl(baseUrl, e) + ".ics")).Append("\">Add to calendar</a></div>\n");

            html.Append("<div class=\"footer-last\"><h6>").Append(H(e.Contact ?? park?.Name)).Append("</h6>")
                .Append("<div class=\"overview-transz\"><div>Contact</div><div>Phone ").Append(H(e.Phone ?? park?.Phone))
                .Append("</div><div>").Append(H(park?.Name)).Append("</div><div>Email ").Append(H(e.Email)).Append("</div></div></div>\n");
            html.Append("</body></html>\n");
            return html.ToString();
        }

        /// <summary>The event's dates as an iCalendar file, one VEVENT per date.</summary>
        public static string Calendar(List<EventRecord> dates)
        {
            string T(string s) => (s ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\n", "\\n");
            var ics = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//calsato parks API stand-in//EN\r\n");
            foreach (var d in dates)
            {
                ics.Append("BEGIN:VEVENT\r\n")
                    .Append("UID:").Append(EventRecord.PageOf(d.Url)).Append('-').Append(d.Start.ToString("yyyyMMdd'T'HHmm", CultureInfo.InvariantCulture)).Append("@parks.example\r\n")
                    .Append("DTSTART:").Append(d.Start.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture)).Append("\r\n")
                    .Append("DTEND:").Append(d.End.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture)).Append("\r\n")
                    .Append("SUMMARY:").Append(T(d.Title)).Append("\r\n")
                    .Append("LOCATION:").Append(T(d.Location)).Append("\r\n")
                    .Append("DESCRIPTION:").Append(T(d.Description)).Append("\r\n")
                    .Append("END:VEVENT\r\n");
            }
            return ics.Append("END:VCALENDAR\r\n").ToString();
        }

        /// <summary>e.g. "Saturday, January 9, 2027, 10:00 AM - 12:00 PM".</summary>
        static string When(EventRecord d) => d.Start.ToString("dddd, MMMM d, yyyy, h:mm tt", Us) + " - " + d.End.ToString("h:mm tt", Us);
    }
}
