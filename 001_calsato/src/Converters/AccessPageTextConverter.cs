/*
 * Json.NET converter for string values. Reading accepts either a bare string or an object with a
 * "text" field. Writing appends two line breaks unless the park has no notices and the text
 * contains the ClosedRefer resource string, compared case-insensitively.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using calsato.Data.Repository;

namespace calsato.Converters
{
    public partial class AccessPageTextConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The notices check runs first, so when it succeeds the breaks are added even if the
            // text also contains the ClosedRefer phrase.
            if (NoticesRepo.HasParkNotices(App.Connection, value.ToString()))
            {
                writer.WriteValue($"{value.ToString()}\n\n");
            }
            else if (value.ToString().ToLower().Contains(AppResource.ResourceManager.GetString("ClosedRefer").ToLower()))
            {
                writer.WriteValue(value.ToString());
            }
            else
            {
                writer.WriteValue($"{value.ToString()}\n\n");
            }
        }

        public string TAG { get; } = "AccessPageTextConverter";

        /// <summary>
        /// The accessibility page comes as its text, or as an object holding it.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            // Both {"text":"Ramps"} and "Ramps" yield "Ramps".
            return token.Type == JTokenType.Object ? (string)token["text"] : (string)token;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }
    }
}
