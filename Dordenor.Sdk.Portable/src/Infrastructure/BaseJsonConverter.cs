/*
 * Gives JSON converters a serializer built from the given settings but with any converter of their
 * own runtime type removed, so serializing from inside the converter does not route back into
 * itself.
 */
using System.Linq;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    public abstract class BaseJsonConverter : JsonConverter
    {
        /// <summary>
        /// Incl. StandardJsonSerializerSettings
        /// </summary>
        public JsonSerializer GetSerializer(JsonSerializerSettings serializerSettings)
        {
            if (serializerSettings is null)
            {
                // Null settings fall back to the standard settings, which then get the same
                // converter filtering.
                serializerSettings = new StandardJsonSerializerSettings();
            }
            var lstConverters = serializerSettings.Converters != null ? serializerSettings.Converters.ToList() : new System.Collections.Generic.List<JsonConverter>();
            // Matching is by exact runtime type, and only the first such converter is removed.
            var converter = lstConverters.FirstOrDefault(x => x.GetType() == GetType());
            if (converter != null)
            {
                lstConverters.Remove(converter);
            }
            // A copy of the settings takes the new list, leaving the caller's settings unchanged.
            serializerSettings = new JsonSerializerSettings(serializerSettings) { Converters = lstConverters };
            
            return JsonSerializer.Create(serializerSettings);
        }
    }
}
