/*
 * Stores the shared tile identity fields as a Realm embedded object and offers constructors that
 * build one from other tile shapes. Each converting constructor hands off to the five-argument
 * one, so that constructor is the single place where properties are assigned.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Newtonsoft.Json;
using PropertyChanged;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    [Realms.Preserve(AllMembers = true)]
    public class BaseTileDto : Realms.EmbeddedObject, IBaseTileDto
    {
        /// <summary>
        /// Realm needs a parameterless constructor to materialize stored objects, and Preserve
        /// keeps it from being trimmed away.
        /// </summary>
        [Realms.Preserve]
        public BaseTileDto() { }

        /// <summary>
        /// BaseTileResult supplies no fingerprint on this path, so Fingerprint is set to an empty
        /// string.
        /// </summary>
        public BaseTileDto(BaseTileResult baseTileResult) : this(baseTileResult.Id, baseTileResult.Type, baseTileResult.OriginEntityId, baseTileResult.Codename, string.Empty) { }

        public BaseTileDto(IBaseTileDto baseTileDto) : this(baseTileDto.Id, baseTileDto.Type, baseTileDto.OriginEntityId, baseTileDto.Codename, baseTileDto.Fingerprint) { }

        public BaseTileDto(UserTileEpisodeDto baseTileResult) : this(baseTileResult.Id, baseTileResult.Type, baseTileResult.OriginEntityId, baseTileResult.Codename, baseTileResult.Fingerprint) { }

        /// <summary>
        /// TranslatedCodenames is get-only and no constructor fills it, so any translations on the
        /// source object are not carried across.
        /// </summary>
        public BaseTileDto(string id, string type, int originEntityId, string codename, string fingerprint)
        {
            Id = id;
            Type = type;
            OriginEntityId = originEntityId;
            Codename = codename;
            Fingerprint = fingerprint;
        }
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
    }
}
