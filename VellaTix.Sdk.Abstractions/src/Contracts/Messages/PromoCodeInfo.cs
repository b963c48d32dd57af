using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// A promo code the user entered and what it gives.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PromoCodeInfo : EmbeddedObject
    {
        public string PromoCode { get; set; }
        public PromoCodeDetails PromoCodeDetails { get; set; }

        /// <summary>
        /// A new, unmanaged copy; the details are copied too, since an embedded object belongs to one parent.
        /// </summary>
        public PromoCodeInfo Clone() => new PromoCodeInfo
        {
            PromoCode = PromoCode,
            PromoCodeDetails = PromoCodeDetails == null ? null : new PromoCodeDetails
            {
                IsValid = PromoCodeDetails.IsValid,
                Type = PromoCodeDetails.Type,
                DiscountAmount = PromoCodeDetails.DiscountAmount,
                DiscountPercentage = PromoCodeDetails.DiscountPercentage
            }
        };
    }
}
