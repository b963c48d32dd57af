/*
 * Holds one tile of a program schedule as a Realm embedded object, pairing the shared IBaseTileDto
 * fields with a From–To time span. Each property maps to a short JSON key for Newtonsoft
 * serialization, and Clone builds a separate copy of the tile.
 */
using Newtonsoft.Json;
using PropertyChanged;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    [Realms.Preserve(AllMembers = true)]
    public class BaseProgramTileResultDto: Realms.EmbeddedObject, IBaseTileDto
    {
       
        [JsonProperty(PropertyName = "pf")]
        [DoNotNotify]
        public DateTimeOffset From { get; set; }

        [JsonProperty(PropertyName = "pt")]
        [DoNotNotify]
        public DateTimeOffset To { get; set; }

        [JsonProperty("bi")]
        [DoNotNotify]
        public string Id { get; set; }

        [JsonProperty("bt")]
        [DoNotNotify]
        public string Type { get; set; }

        [JsonProperty("boi")]
        [DoNotNotify]
        public int OriginEntityId { get; set; }

        [JsonProperty("bc")]
        [DoNotNotify]
        public string Codename { get; set; }


        [JsonProperty("btc")]
        public IDictionary<string, string> TranslatedCodenames { get; }

        [JsonProperty("bfp")]
        [DoNotNotify]
        public string Fingerprint { get; set; }

        /// <summary>
        /// Builds a new unmanaged instance by assigning every scalar property, then adds each
        /// TranslatedCodenames entry one at a time, because that collection has no setter and
        /// cannot be assigned in the object initializer.
        /// </summary>
        public BaseProgramTileResultDto Clone()
        {
            var result = new BaseProgramTileResultDto
            {
                Codename = Codename,
                Fingerprint = Fingerprint,
                From = From,
                Id = Id,
                To = To,
                Type = Type,
                OriginEntityId = OriginEntityId
            };

            foreach (var item in TranslatedCodenames)
                result.TranslatedCodenames.Add(item);

            return result;
        }
    }
}
