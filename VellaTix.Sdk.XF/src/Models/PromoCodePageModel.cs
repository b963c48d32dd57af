using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The promo code page: the code typed and its details, the validation message, and the
    /// products the code unlocks.
    /// </summary>
    public class PromoCodePageModel : BaseModel
    {
        public PromoCodeInfo PromoCodeInfo { get; set; } = new PromoCodeInfo();

        public string PromoCodeValidationMessage { get; set; }

        public bool ArePromoCodesEnabled { get; set; }

        public bool IsVerifyCodeButtonEnabled { get; set; }

        public bool IsUserLoggedIn { get; set; }

        public List<ProductResult> Products { get; set; } = new List<ProductResult>();

        public bool IsProductsListVisible { get; set; }

        public ProductType ProductType { get; set; }
    }
}
