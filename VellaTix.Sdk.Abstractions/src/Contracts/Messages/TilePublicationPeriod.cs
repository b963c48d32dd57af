/*
 * Realm embedded object holding a From-To time range for one platform codename, written to JSON
 * under the short keys pc, f and t.
 */
using System;
using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TilePublicationPeriod : EmbeddedObject
    {
        [JsonProperty(PropertyName = "pc")]
        [Preserve]
        public string PlatformCodename { get; set; }

        [JsonProperty(PropertyName = "f")]
        [Preserve]
        public DateTimeOffset From { get; set; }

        [JsonProperty(PropertyName = "t")]
        [Preserve]
        public DateTimeOffset To { get; set; }
    }
}
