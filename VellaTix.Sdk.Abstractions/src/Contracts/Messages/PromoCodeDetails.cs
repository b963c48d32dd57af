using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// What a promo code gives: an amount or a percentage off, when valid.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PromoCodeDetails : EmbeddedObject
    {
        public bool IsValid { get; set; }
        public PromoCodeDiscountType Type { get; set; }
        public decimal DiscountAmount { get; set; }
        public double DiscountPercentage { get; set; }
    }
}
