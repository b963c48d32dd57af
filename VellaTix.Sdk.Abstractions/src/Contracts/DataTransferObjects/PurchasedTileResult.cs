/*
 * Describes a purchased tile as a Realm embedded object that implements IBaseTileDto. It uses
 * shorter JSON keys than the other tile classes, so the same interface fields arrive under
 * different names.
 */
using Newtonsoft.Json;
using PropertyChanged;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    [Realms.Preserve(AllMembers = true)]
    public class PurchasedTileResult: Realms.EmbeddedObject, IBaseTileDto
    {
    
        /// <summary>
        /// This property has no JsonProperty attribute, and neither does Fingerprint, so Newtonsoft
        /// reads and writes both under their C# names.
        /// </summary>
        [DoNotNotify]
        public DateTimeOffset? AvailableTo { get; set; }

        [JsonProperty(PropertyName = "i")]
        [DoNotNotify]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "t")]
        [DoNotNotify]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "oi")]
        [DoNotNotify]
        public int OriginEntityId { get; set; }

        [JsonProperty(PropertyName = "c")]
        [DoNotNotify]
        public string Codename { get; set; }

        [Realms.PreserveAttribute]
        public IDictionary<string, string> TranslatedCodenames { get; }

        [DoNotNotify]
        public string Fingerprint { get; set; }

    }
}
