/*
 * Newtonsoft.Json converter that reads and writes TimeSpan values as strings. Both directions use
 * the one custom format passed to the constructor and the invariant culture.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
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
            // The TryParseExact result is ignored, so a null, non-string or mismatched token
            // yields TimeSpan.Zero instead of an error; with format hh\:mm, "01:30" reads as one
            // hour thirty minutes.
            TimeSpan.TryParseExact(reader.Value as string, format, CultureInfo.InvariantCulture, out var value);
            return value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var result = string.Empty;

            // Any value that is not a TimeSpan, including null, is written as an empty string.
            if (value is TimeSpan)
            {
                result = ((TimeSpan)value).ToString(format, CultureInfo.InvariantCulture);
            }

            writer.WriteValue(result);
        }
    }
}
