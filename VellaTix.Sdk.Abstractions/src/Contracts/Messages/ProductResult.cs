/*
 * Describes one product as the products call returns it: codename, type, names and descriptions,
 * duration in minutes, its price list, free-form custom attributes, whether try-and-buy applies,
 * and an optional minimum price.
 */
using PriceResult = Dordenor.Video.Contracts.Messages.PriceResult;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// A product of the products call.
    /// </summary>
    public class ProductResult
    {
        public string Codename { get; set; }
        public ProductType Type { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }
        public int DurationMinutes { get; set; }
        public List<PriceResult> Prices { get; set; }
        public Dictionary<string, object> CustomAttributes { get; set; }
        public bool HasTryAndBuy { get; set; }
        /// <summary>
        /// Nullable, so a product can carry no minimum price at all.
        /// </summary>
        public decimal? MinimumPrice { get; set; }
    }
}
