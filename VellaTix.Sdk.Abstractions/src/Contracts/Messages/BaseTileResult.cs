/*
 * Carries a tile's identity under one-letter JSON keys: the id, its kind (asset, channel or
 * program), the origin entity id and the codename.
 */
using Newtonsoft.Json;
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Unlike BaseTile it has no fingerprint, so BaseTileArgs uses an empty one when built from it.
    /// </summary>
    public class BaseTileResult
    {
        /// <summary>
        /// Asset/Channel Id OR Program Period Start
        /// </summary>
        [JsonProperty(PropertyName = "i")]
        public string Id { get; set; }
        /// <summary>
        /// ast/chn/prg
        /// </summary>
        [JsonProperty(PropertyName = "t")]
        public string Type { get; set; }
        /// <summary>
        /// Host entityId in database with ID, available for external
        /// </summary>
        [JsonProperty(PropertyName = "oi")]
        public int OriginEntityId { get; set; }
        /// <summary>
        /// Codename based on type
        /// </summary>
        [JsonProperty(PropertyName = "c")]
        public string Codename { get; set; }
    }
}
