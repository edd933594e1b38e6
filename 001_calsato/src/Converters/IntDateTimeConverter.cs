using System;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace calsato.Converters
{
    /// <summary>
    /// Called for EPOCH or Javascript int based date format.
    /// This Converter handles DateTime in the JSON string in the
    /// format, /Date(-Integer-)/  where -Integer- is a UNIX
    /// timestamp in Epoch Time Format.  So /Date(1520510188176)/ is the
    /// same as '2018-03-08T11:16:28.176 Z'.
    /// https://en.wikipedia.org/wiki/Unix_time
    /// http://currentmillis.com/
    /// </summary>
    public partial class IntDateTimeConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A value that is not a boxed DateTime throws InvalidCastException.
            DateTime dt = (DateTime)value;
            // Unspecified Kind is treated as local time here, so the result depends on the
            // device's time zone.
            DateTimeOffset dto = new DateTimeOffset(dt.ToUniversalTime());
            // Milliseconds, not seconds, since 1970 UTC; earlier dates give a negative number.
            long unixTime = dto.ToUnixTimeMilliseconds();
            string dateString = "/Date(" + unixTime.ToString() + ")/";
            writer.WriteValue(dateString);
        }

        public override bool CanWrite => true;

        /// <summary>
        /// Reads milliseconds since 1970 UTC, as a number or as /Date(ms)/; null stays null.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            // Json.NET may already have read /Date(ms)/ text as a date.
            if (reader.Value is DateTime date) return date.ToUniversalTime();
            var text = reader.Value.ToString().Replace("/Date(", "").Replace(")/", "");
            return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(text)).UtcDateTime;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
        }

        public string TAG { get; } = "IntDateTimeConverter: ";
    }
}
