/*
 * Realm-embedded image metadata for a tile, serialized to JSON under short keys, with a method
 * that copies it.
 */
using System;
using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TileImage : EmbeddedObject
    {
        [JsonProperty("r")] [PropertyChanged.DoNotNotify] public string Role { get; set; }
        [JsonProperty("u")] [PropertyChanged.DoNotNotify] public string Url { get; set; }
        [JsonProperty("ti")] [PropertyChanged.DoNotNotify] public string Title { get; set; }
        [JsonProperty("d")] [PropertyChanged.DoNotNotify] public string Description { get; set; }
        [JsonProperty("im")] [PropertyChanged.DoNotNotify] public bool IsMain { get; set; }
        [JsonProperty("w")] [PropertyChanged.DoNotNotify] public int? Width { get; set; }
        [JsonProperty("h")] [PropertyChanged.DoNotNotify] public int? Height { get; set; }
        [JsonProperty("t")] [PropertyChanged.DoNotNotify] public string Type { get; set; }
        [JsonProperty("ei")] [PropertyChanged.DoNotNotify] public string ExternalId { get; set; }
        [JsonProperty("cr")] [PropertyChanged.DoNotNotify] public string Copyright { get; set; }

        /// <summary>
        /// Builds a new TileImage by copying all ten properties. The copy is a fresh object that
        /// belongs to no realm, so it can be changed or attached elsewhere without touching the
        /// source. Strings are immutable and the nullable ints are values, so copying them gives an
        /// independent copy.
        /// </summary>
        public TileImage DeepClone()
        {
            return new TileImage
            {
                Copyright = Copyright,
                Description = Description,
                Height = Height,
                Role = Role,
                Title = Title,
                Type = Type,
                Url = Url,
                Width = Width,
                ExternalId = ExternalId,
                IsMain = IsMain,
            };
        }
    }
}
