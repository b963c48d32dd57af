/*
 * Realm embedded object holding, for one platform codename, a free-access type, a product list, an
 * optional minimum price and a currency.
 */
using Newtonsoft.Json;
using Realms;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class TilePurchaseOption : EmbeddedObject
    {
        [JsonProperty(PropertyName = "pc")]
        [Preserve]
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Realm does not store this enum view; it reads and writes the private int below.
        /// </summary>
        [JsonProperty(PropertyName = "f")]
        [Ignored]
        public FreeAccessType FreeAccessType
        {
            // The cast does no check, so an int with no matching enum member comes back as is.
            get => (FreeAccessType)FreeAccessTypeValue;
            set
            {
                // An unchanged value returns early, so no change notification fires.
                if (FreeAccessType == value)
                    return;

                FreeAccessTypeValue = (int)value;
                RaisePropertyChanged(nameof(FreeAccessType));
            }
        }

        [Preserve]
        private int FreeAccessTypeValue { get; set; }

        [Preserve]
        public IList<TileProduct> Products { get; }

        [JsonProperty(PropertyName = "mp")]
        [Preserve]
        public decimal? MinimumPrice { get; set; }

        [JsonProperty(PropertyName = "c")]
        [Preserve]
        public string Currency { get; set; }
    }
}
