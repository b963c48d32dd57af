/*
 * Holds one price offered through a payment method: the method's id, codename, logo, service and
 * interaction type, plus the net and gross values, VAT rate, currency and the amount before
 * discounts. The method's name, display name and description keep their raw values in private
 * fields, and their getters translate them from PaymentMethodTranslations under the keys Name,
 * DisplayName and Description.
 */
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class PriceResult
    {
        private string paymentMethodName;
        private string paymentMethodDisplayName;
        private string paymentMethodDescription;

        public int PaymentMethodId { get; set; }
        public string PaymentMethodCodename { get; set; }
        public string PaymentMethodName
        {
            get => TranslationHelper.Translate(PaymentMethodTranslations, "Name", paymentMethodName);
            set { paymentMethodName = value; }
        }
        public string PaymentMethodDisplayName
        {
            get => TranslationHelper.Translate(PaymentMethodTranslations, "DisplayName", paymentMethodDisplayName);
            set { paymentMethodDisplayName = value; }
        }
        public string PaymentMethodDescription
        {
            get => TranslationHelper.Translate(PaymentMethodTranslations, "Description", paymentMethodDescription);
            set { paymentMethodDescription = value; }
        }
        public string PaymentMethodLogoUrl { get; set; }
        public string PaymentMethodServiceName { get; set; }
        public PaymentMethodInteractionType InteractionType { get; set; }

        /// <summary>
        /// Wysokość opłaty netto
        /// </summary>
        public decimal NetValue { get; set; }

        /// <summary>
        /// Wysokość opłaty brutto
        /// </summary>
        public decimal GrossValue { get; set; }

        /// <summary>
        /// Stawka podatku
        /// </summary>
        public decimal VatRate { get; set; }

        /// <summary>
        /// Waluta
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Cena przed ewentualnymy rabatami wyliczonymi na kuponach
        /// </summary>
        public decimal? AmountWithoutDiscount { get; set; }

        /// <summary>
        /// Read on every access to the three translated getters, so replacing it changes their
        /// results while the raw values stay as they are.
        /// </summary>
        public TranslationDictionary PaymentMethodTranslations { get; set; }
    }
}
