/*
 * A toplist entry embedded in a Realm parent object, giving its codename, order number and an
 * optional From/To date range. Each property has a short JSON key and is marked DoNotNotify, so no
 * property-change notification is woven for it.
 */
using System;
using Realms;
using Newtonsoft.Json;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TileToplist : EmbeddedObject
    {
        /// <summary>Codename toplisty.</summary>
        [JsonProperty("c")]
        [DoNotNotify]
        public string Codename { get; set; }

        /// <summary>Numer porządkowy.</summary>
        [JsonProperty("on")]
        [DoNotNotify]
        public int OrderNumber { get; set; }

        /// <summary>Data początku funkcjonowania toplisty.</summary>
        [JsonProperty("f")]
        [DoNotNotify]
        public DateTimeOffset? From { get; set; }

        /// <summary>Data końca funkcjonowania toplisty</summary>
        [JsonProperty("t")]
        [DoNotNotify]
        public DateTimeOffset? To { get; set; }
    }
}
