using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Models.PageParameters
{
    /// <summary>
    /// What a product page shows: the product, its tile layout and a promo code entered for it.
    /// </summary>
    public class ProductPageParameters : VodsPageParameters
    {
        public ProductPageParameters()
        {
        }

        public ProductPageParameters(string viewKey) : base(viewKey)
        {
        }

        public PromoCodeInfo PromoCodeInfo { get; set; }

        /// <summary>Takes over every value the given parameters set; the others stay.</summary>
        public void MergeParameters(ProductPageParameters parameters)
        {
            if (parameters == null)
                return;
            if (!string.IsNullOrWhiteSpace(parameters.ProductCodename)) ProductCodename = parameters.ProductCodename;
            if (!string.IsNullOrWhiteSpace(parameters.LayoutKind)) LayoutKind = parameters.LayoutKind;
            PromoCodeInfo = parameters.PromoCodeInfo ?? PromoCodeInfo;
        }
    }
}
