/*
 * Converts TimeSpan values to and from JSON strings using one custom format given at construction,
 * with the invariant culture so the text does not depend on the machine's locale.
 */
namespace Dordenor.Common.Converters
{
    using System;
    using System.Globalization;
    using Newtonsoft.Json;

    public class TimeSpanJsonConverter : JsonConverter
    {
        private readonly string format = "";

        public TimeSpanJsonConverter(string format)
        {
            this.format = format;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(TimeSpan);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A failed parse, or a token that is not a string, is not reported: time keeps its
            // default value, so TimeSpan.Zero is returned.
            TimeSpan.TryParseExact(reader.Value as string, format, CultureInfo.InvariantCulture, out var time);
            return time;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var strValue = string.Empty;
            if (value is TimeSpan)
                strValue = ((TimeSpan)value).ToString(format, CultureInfo.InvariantCulture);
            writer.WriteValue(strValue);
        }
    }
}
