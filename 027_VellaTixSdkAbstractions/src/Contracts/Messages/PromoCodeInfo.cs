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
    }
}
