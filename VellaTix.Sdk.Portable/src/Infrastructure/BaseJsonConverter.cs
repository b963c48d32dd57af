/*
 * Creates a Newtonsoft serializer from the given settings, or StandardJsonSerializerSettings when
 * null, minus the calling converter's own type, so a subclass can deserialize without re-entering
 * itself.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    public abstract class BaseJsonConverter : JsonConverter
    {
        /// <summary>
        /// Deserialize manually
        /// </summary>
        /// <returns>Cloned serializer without capability to serialize current type. Deserialize manually</returns>
        public JsonSerializer GetSerializer(JsonSerializerSettings serializerSettings)
        {
            if (serializerSettings == null)
            {
                serializerSettings = new StandardJsonSerializerSettings();
            }

            List<JsonConverter> converters;
            if (serializerSettings.Converters != null)
            {
                converters = serializerSettings.Converters.ToList();
            }
            else
            {
                converters = new List<JsonConverter>();
            }

            // Matching is by exact runtime type, and only the first match is removed; other
            // converters, including subclasses of this one, stay.
            var converter = converters.FirstOrDefault(x => x.GetType() == GetType());
            if (converter != null)
            {
                converters.Remove(converter);
            }

            // This replaces the list on the passed settings object itself.
            serializerSettings.Converters = converters;

            return JsonSerializer.Create(serializerSettings);
        }
    }
}
