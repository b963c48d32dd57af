using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// A product's page: the VOD catalogue of the product with its header and the promo code it
    /// was opened with.
    /// </summary>
    public class ProductVodsModel : VodsModel
    {
        public string ProductCodename { get; set; }

        public ProductHeaderModel ProductHeaderModel { get; set; } = new ProductHeaderModel();

        public string PromoCode { get; set; }

        public PromoCodeInfo PromoCodeInfo { get; set; }
    }
}
