/*
 * Mirrors the error model for non-error payment messages: each constructor fills one group of
 * get-only properties, either translation keys, a purchase error, or a purchase state. Anything a
 * constructor does not set remains null for the life of the instance.
 */
using VellaTix.Sdk.Abstractions.Models;
using Plugin.InAppBilling;

namespace VellaTix.Sdk.Portable.Models
{
    /// <summary>
    /// Payment message data class
    /// </summary>
    /// <seealso cref="IInAppBillingPurchase" />
    public class PaymentMessageModel : BaseModel
    {
        public PaymentMessageModel()
        {
        }

        public PaymentMessageModel(string translationTitleKey, string translationMessageKey)
        {
            TranslationTitleKey = translationTitleKey;
            TranslationMessageKey = translationMessageKey;
        }

        /// <summary>
        /// Only the message key is set; TranslationTitleKey remains null.
        /// </summary>
        public PaymentMessageModel(string translationMessageKey)
        {
            TranslationMessageKey = translationMessageKey;
        }

        public PaymentMessageModel(PurchaseError purchaseError)
        {
            PurchaseError = purchaseError;
        }

        /// <summary>
        /// A null argument leaves every property null, just like the parameterless constructor.
        /// </summary>
        public PaymentMessageModel(PurchaseState? purchaseState)
        {
            PurchaseState = purchaseState;
        }

        public string TranslationTitleKey { get; }
        public string TranslationMessageKey { get; }

        public PurchaseError? PurchaseError { get; }

        public PurchaseState? PurchaseState { get; }
    }
}
