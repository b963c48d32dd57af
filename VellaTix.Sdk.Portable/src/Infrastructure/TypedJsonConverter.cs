/*
 * Rewrites server type names to client ones inside one named array of a JSON object. It then
 * deserializes the object with a serializer built from the caller's type-name handling and
 * converters. Only reading is supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// Reads a response whose array <see cref="NameOfParentArray"/> holds elements typed by
    /// "$type": the server's type names listed in <see cref="TypesToOverride"/> are replaced by the
    /// client's before the response is deserialized.
    /// </summary>
    public abstract class TypedJsonConverter : BaseJsonConverter
    {
        protected abstract Dictionary<string, string> TypesToOverride { get; set; }

        protected abstract string NameOfParentArray { get; set; }

        /// <summary>
        /// Accepts any type, so it applies wherever it is attached.
        /// </summary>
        public override bool CanConvert(Type objectType) => true;

        /// <summary>
        /// With CanWrite false, Json.NET writes values its normal way and never calls WriteJson.
        /// </summary>
        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jObject = JObject.Load(reader);

            // A missing or non-array property leaves the JSON untouched. Only direct object
            // elements are examined, not nested ones.
            if (jObject[NameOfParentArray] is JArray elements)
            {
                foreach (var element in elements.OfType<JObject>())
                {
                    // Only string $type values found in TypesToOverride are swapped; unknown names
                    // pass through as the server sent them.
                    if (element["$type"] is JValue typeValue && typeValue.Type == JTokenType.String
                        && TypesToOverride.TryGetValue((string)typeValue, out var clientType))
                    {
                        element["$type"] = clientType;
                    }
                }
            }

            var settings = new StandardJsonSerializerSettings
            {
                TypeNameHandling = serializer.TypeNameHandling,
                Converters = serializer.Converters.ToList()
            };

            return jObject.ToObject(objectType, GetSerializer(settings));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
