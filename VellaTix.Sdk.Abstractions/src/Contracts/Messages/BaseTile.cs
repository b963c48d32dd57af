/*
 * Describes a tile in a compact JSON form, with every property written under a short key beginning
 * with "b". Id holds an asset id, a channel id or a program period start, and Type says which of
 * these it is. TranslatedCodenames maps a language key to a codename.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class BaseTile
    {
        /// <summary>
        /// Asset/Channel Id OR Program Period Start
        /// </summary>
        [JsonProperty("bi")]
        public string Id { get; set; }
        /// <summary>
        /// ast/chn/prg
        /// </summary>
        [JsonProperty("bt")]
        public string Type { get; set; }
        /// <summary>
        /// Host entityId in database with ID, available for external
        /// </summary>
        [JsonProperty("boi")]
        public int OriginEntityId { get; set; }
        /// <summary>
        /// Codename based on type
        /// </summary>
        [JsonProperty("bc")]
        public string Codename { get; set; }
        /// <summary>
        /// Channel Names based on languages
        /// </summary>
        [JsonProperty("btc")]
        public Dictionary<string, string> TranslatedCodenames { get; set; }
        [JsonProperty("bfp")]
        public string Fingerprint { get; set; }
    }
}
