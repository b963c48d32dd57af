using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>
    /// RealmDB container for product purchase page data 
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PurchaseLiveData : EmbeddedObject
    {
        /// <summary>
        /// When PromoCode is activated, data from CP to show additionl details on view (is here because of slow loading of timeline)
        /// </summary>
        [DoNotNotify]
        public PromoCodeDetails PromoCodeDetails { get; set; }

        /// <summary>
        /// Ciem PromoCode included in QR code
        /// </summary>
        [DoNotNotify]
        public string PromoCode { get; set; }

        /// <summary>
        /// Product CodeName to buy, known from PromoCode
        /// </summary>
        [DoNotNotify]
        public string PromoCodeProductCodename { get; set; }

        /// <summary>
        /// Product Name to buy, known from PromoCode
        /// </summary>
        [DoNotNotify]
        public string PromoCodeProductName { get; set; }

        /// <summary>
        /// PromoCode info for html render and timer update
        /// </summary>
        [DoNotNotify]
        public PromoCodeInfo PromoCodeInfo { get; set; }
    }
}
