/*
 * Groups the products offered on one platform with their free-access type and an optional minimum
 * price and its currency, under short "tpo"-prefixed JSON keys.
 */
using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class TilePurchaseOptionDataModel : BaseDataModel
    {
        [JsonProperty("tpopc")]
        public string PlatformCodename { get; set; }

        [JsonProperty("tpofat")]
        public FreeAccessType FreeAccessType { get; set; }

        [JsonProperty("tpop")]
        public List<TileProductDataModel> Products { get; set; }

        /// <summary>
        /// Null when no minimum price is sent; Currency is a separate string.
        /// </summary>
        [JsonProperty("tpomp")]
        public decimal? MinimumPrice { get; set; }

        [JsonProperty("tpoc")]
        public string Currency { get; set; }
    }
}
