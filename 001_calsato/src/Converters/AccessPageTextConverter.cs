using System;
using Newtonsoft.Json;

namespace calsato.Converters
{
    public partial class AccessPageTextConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The text itself is the notice lookup key. Output ends with two newlines except when
            // HasRecords is false and the text contains ClosedRefer, ignoring case.
            if (NoticeHelper.HasRecords(Core.MainDatabase.GetParkUnitNoticesWithNoCacheCase($"{value.ToString()}"), Core.GetString("NoClosuresOrAlerts")))
            {
                writer.WriteValue($"{value.ToString()}\n\n");
            }
            else if (value.ToString().ToLower().Contains(Core.GetString("ClosedRefer").ToLower()))
            {
                writer.WriteValue($"{value.ToString()}");
            }
            else
            {
                writer.WriteValue($"{value.ToString()}\n\n");
            }
        }

        public string TAG { get; } = "AccessPageTextConverter";
    }
}
