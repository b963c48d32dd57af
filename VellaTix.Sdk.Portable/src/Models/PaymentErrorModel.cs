/*
 * Holds one kind of payment failure detail, chosen by the constructor used: title and message
 * translation keys, a purchase error, or a purchase state. The properties are get-only, so each
 * instance keeps only what its constructor set and leaves everything else null.
 */
using VellaTix.Sdk.Abstractions.Models;
using Plugin.InAppBilling;

namespace VellaTix.Sdk.Portable.Models
{
    /// <summary>
    /// Payment error data class
    /// </summary>
    /// <seealso cref="IInAppBillingPurchase" />
    public class PaymentErrorModel : BaseModel
    {
        public PaymentErrorModel()
        {
        }

        public PaymentErrorModel(string translationErrorTitleKey, string translationErrorMessageKey)
        {
            TranslationErrorTitleKey = translationErrorTitleKey;
            TranslationErrorMessageKey = translationErrorMessageKey;
        }

        /// <summary>
        /// The title key stays null here, so consumers must cope with a message that has no title.
        /// </summary>
        public PaymentErrorModel(string translationErrorMessageKey)
        {
            TranslationErrorMessageKey = translationErrorMessageKey;
        }

        public PaymentErrorModel(PurchaseError purchaseError)
        {
            PurchaseError = purchaseError;
        }

        /// <summary>
        /// The state is nullable, so passing null yields an instance whose properties are all null.
        /// </summary>
        public PaymentErrorModel(PurchaseState? purchaseState)
        {
            PurchaseState = purchaseState;
        }

        public string TranslationErrorTitleKey { get; }
        public string TranslationErrorMessageKey { get; }

        public PurchaseError? PurchaseError { get; }

        public PurchaseState? PurchaseState { get; }
    }
}
