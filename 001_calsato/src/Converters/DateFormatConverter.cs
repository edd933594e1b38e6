/*
 * Json.NET ISO date converter whose format, and optionally culture, are fixed by the constructor
 * arguments.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace calsato.Converters
{
    public class DateFormatConverter : IsoDateTimeConverter
    {
        public DateFormatConverter(string format) : base()
        {
            DateTimeFormat = format;
        }

        public DateFormatConverter(string format, System.Globalization.CultureInfo cultureInfo) : base()
        {
            DateTimeFormat = format;
            Culture = cultureInfo;
        }
    }
}
