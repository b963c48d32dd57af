using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Args used for getting promo code details.
    /// </summary>
    public class GetPromoCodeDetailsArgs
    {
        /// <summary>
        /// Promo code.
        /// </summary>
        public string PromoCode { get; set; }

        /// <summary>
        /// User token.
        /// </summary>
        public string UserToken { get; set; }

        /// <summary>
        /// Platform codename.
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Content codename.
        /// </summary>
        public string ContentCodename { get; set; }
    }

    /// <summary>
    /// Result containing promo code details.
    /// </summary>
    public class GetPromoCodeDetailsResponse : ServiceResponse
    {
        /// <summary>
        /// Promo code details.
        /// </summary>
        public PromoCodeDetails PromoCodeDetails { get; set; }

        /// <summary>
        /// Additional data used for the promo content when the
        /// Promo activation is only adding additional rights rather
        /// then redirecting the user to other content.
        /// </summary>
        public List<ProductResult> Products { get; set; }
    }
}
