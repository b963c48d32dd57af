/*
 * Reads JSON whose "Tiles" children are turned into concrete types chosen by a short "Type" code.
 * ReadJson loads the whole object and removes every "$type" property at any depth unless its value
 * is a string found among the map's values. It then writes the mapped type name as the first
 * "$type" of each tile. The result is read with the serializer given at construction rather than
 * the calling one. Writing is never handled here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VellaTix.Sdk.Portable.Tiles
{
    public class TilesJsonConverter : JsonConverter
    {
        private readonly JsonSerializer jsonSerializer;
        private readonly IDictionary<string, string> tilesDict;

        public TilesJsonConverter(IDictionary<string, string> tilesDict, JsonSerializer jsonSerializer)
        {
            this.tilesDict = tilesDict;
            this.jsonSerializer = jsonSerializer;
        }

        /// <summary>
        /// Matches every type, so any object read through a serializer holding this converter comes
        /// through ReadJson.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject jObject = JObject.Load(reader);

            // Collected into a list first so that removing properties does not change the sequence
            // being walked.
            var typeProperties = jObject.Descendants().OfType<JProperty>().Where(p => p.Name == "$type").ToList();
            foreach (var typeProperty in typeProperties)
            {
                if (typeProperty.Value.Type != JTokenType.String || !this.tilesDict.Values.Contains((string)typeProperty.Value))
                {
                    typeProperty.Remove();
                }
            }

            var tilesToken = jObject["Tiles"];

            if (tilesToken != null)
            {
                var tiles = tilesToken.Children();

                foreach (var tile in tiles)
                {
                    var shortType = tile.Value<string>("Type");
                    // For example a tile {"Type":"vod"} gains "$type" set to the "vod" entry.
                    // Missing, blank or unmapped codes, empty mapped names and codes mapped to
                    // themselves leave the tile as it is.
                    if (!string.IsNullOrWhiteSpace(shortType) && this.tilesDict.TryGetValue(shortType, out var mappedAssemblyType) && !string.IsNullOrWhiteSpace(mappedAssemblyType) && shortType != mappedAssemblyType)
                    {

                        // The reader takes "$type" only as an object's first property.
                        ((JObject)tile).Remove("$type");
                        ((JObject)tile).AddFirst(new JProperty("$type", mappedAssemblyType));
                    }
                }
            }

            return jObject.ToObject(objectType, this.jsonSerializer);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
