using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models.Chromecast;

namespace VellaTix.Sdk.Portable.Extensions
{
    /// <summary>
    /// Typed reads of the values in a cast receiver message; each returns false (and the default)
    /// when the key is missing or has another type.
    /// </summary>
    public static class JObjectExtensions
    {
        public static bool GetBooleanValue(this JObject jObject, string key, out bool value)
        {
            return TryGet(jObject, key, JTokenType.Boolean, out value);
        }

        public static bool GetDoubleValue(this JObject jObject, string key, out double value)
        {
            var token = jObject?[key];
            if (token != null && (token.Type == JTokenType.Float || token.Type == JTokenType.Integer))
            {
                value = token.Value<double>();
                return true;
            }

            value = default;
            return false;
        }

        public static bool GetStringValue(this JObject jObject, string key, out string value)
        {
            return TryGet(jObject, key, JTokenType.String, out value);
        }

        public static bool GetObjectData<T>(this JObject jObject, string key, out T value)
        {
            if (jObject?[key] is JObject data)
            {
                value = data.ToObject<T>();
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// The id of the tile the receiver plays ("tileId").
        /// </summary>
        public static bool GetTileId(this JObject jObject, out string tileId)
        {
            return jObject.GetStringValue("tileId", out tileId);
        }

        /// <summary>
        /// The receiver's track list under <paramref name="key"/>; an empty list when there is none.
        /// </summary>
        public static bool GetLanguageTracks(this JObject jObject, string key, out List<LanguageTrackModel> tracks)
        {
            if (jObject?[key] is JArray array)
            {
                tracks = array.ToObject<List<ChromecastTrack>>().Select(t => (LanguageTrackModel)t).ToList();
                return true;
            }

            tracks = new List<LanguageTrackModel>();
            return false;
        }

        private static bool TryGet<T>(JObject jObject, string key, JTokenType type, out T value)
        {
            var token = jObject?[key];
            if (token != null && token.Type == type)
            {
                value = token.Value<T>();
                return true;
            }

            value = default;
            return false;
        }
    }
}
