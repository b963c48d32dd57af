using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using UserRightResult = VellaTix.Sdk.Abstractions.Contracts.Messages.UserRightResult;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The header of a product's page: the product, the user's right to it when bought (status,
    /// payment expiry, content limit) and the buy button with the purchase it starts.
    /// </summary>
    public class ProductHeaderModel : BaseModel
    {
        public ProductResult Product { get; set; }

        public UserRightResult UserProduct { get; set; }

        public bool IsProductPurchased { get; set; }

        public string StatusInfo { get; set; }

        public string TryAndBuyInfoLabel { get; set; }

        public string LimitInfo { get; set; }

        public string PaymentExpirationDescription { get; set; }

        public bool ShowPaymentExpirationDate { get; set; }

        public string BuyButtonText { get; set; }

        public bool IsBuyButtonVisible { get; set; }

        public IProductPurchaseModel ProductPurchaseModel { get; set; }
    }
}
