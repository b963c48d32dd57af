/*
 * Base tile contract whose properties map to short JSON keys through Newtonsoft attributes;
 * renaming a key changes the wire format, and existing payloads then stop binding.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IBaseTileDto
    {
        [JsonProperty("bi")]
        string Id { get; set; }

        [JsonProperty("bt")]
        string Type { get; set; }

        [JsonProperty("boi")]
        int OriginEntityId { get; set; }

        [JsonProperty("bc")]
        string Codename { get; set; }

        /// <summary>
        /// Get-only, so the implementer must create the dictionary; deserialization can add entries
        /// to it but cannot replace it.
        /// </summary>
        [JsonProperty("btc")]
        IDictionary<string, string> TranslatedCodenames { get; }

        [JsonProperty("bfp")]
        string Fingerprint { get; set; }
    }
}
