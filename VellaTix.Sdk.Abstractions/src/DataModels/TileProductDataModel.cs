/*
 * Describes a purchasable product shown in a tile: codename, name, description, type, duration,
 * renewal and try-and-buy flags, prices and free-form attributes, mostly under short "tp"-prefixed
 * JSON keys.
 */
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;
using RenewalPeriod = VellaTix.Sdk.Abstractions.Contracts.Messages.RenewalPeriod;
using TilePrice = VellaTix.Sdk.Abstractions.Contracts.Messages.TilePrice;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class TileProductDataModel : BaseDataModel
    {
        [JsonProperty("tpc")]
        public string Codename { get; set; }
        
        [JsonProperty("tphtab")]
        public bool HasTryAndBuy { get; set; }
        
        /// <summary>
        /// Nullable, so a missing "tprp" leaves no renewal period rather than a default one.
        /// </summary>
        [JsonProperty("tprp")]
        public RenewalPeriod? RenewalPeriod { get; set; }
        
        [JsonProperty("tpir")]
        public bool IsRenewable { get; set; }

        /// <summary>
        /// Prices and Attributes have no JsonProperty, so they keep their C# names unless the
        /// naming strategy changes them.
        /// </summary>
        public List<TilePrice> Prices { get; set; }

        public Dictionary<string, object> Attributes { get; set; }

        [JsonProperty("tpt")]
        public ProductType Type { get; set; }

        /// <summary>
        /// Plain int, so a missing "tpdm" reads as 0 minutes.
        /// </summary>
        [JsonProperty("tpdm")]
        public int DurationMinutes { get; set; }

        [JsonProperty("tpd")]
        public string Description { get; set; }

        [JsonProperty("tpn")]
        public string Name { get; set; }
        [JsonProperty("tpi")]
        public int Id { get; set; }
    }
}
