using System;
using Dordenor.ResourceStrings.Contracts;
using Dordenor.Video.Contracts.Messages;
using RenewalPeriod = VellaTix.Sdk.Abstractions.Contracts.Messages.RenewalPeriod;

namespace VellaTix.Sdk.Abstractions.Contracts
{
    /// <summary>
    /// Product a user holds through a transaction, together with its validity window, usage limits,
    /// renewal settings and quality level.
    /// </summary>
    public class UserProductResult
    {
        /// <summary>
        /// Untranslated fallback values that are returned when Translations has no entry for the
        /// requested key.
        /// </summary>
        private string productName, productDescription, productShortDescription, productLongDescription;

        #region Transaction

        public int TransactionId { get; set; }
        public int TransactionItemId { get; set; }
        public DateTimeOffset TransactionCreateDate { get; set; }
        public TransactionState TransactionState { get; set; }

        #endregion

        #region Product

        public int ProductId { get; set; }
        public string ProductCodename { get; set; }

        public string ProductName
        {
            // The getter is evaluated on every read, so a change to Translations is reflected
            // without resetting the name. The stored value is returned only as the fallback.
            get => TranslationHelper.Translate(Translations, "Name", productName);
            // The setter stores only the fallback value. A later read can still return a
            // translated text instead of what was assigned.
            set => productName = value;
        }

        public string ProductDescription
        {
            get => TranslationHelper.Translate(Translations, "Description", productDescription);
            set => productDescription = value;
        }

        public string ProductShortDescription
        {
            get => TranslationHelper.Translate(Translations, "ShortDescription", productShortDescription);
            set => productShortDescription = value;
        }

        public string ProductLongDescription
        {
            get => TranslationHelper.Translate(Translations, "LongDescription", productLongDescription);
            set => productLongDescription = value;
        }

        public ProductType ProductType { get; set; }
        public bool IsForSale { get; set; }
        public decimal Amount { get; set; }

        #endregion

        #region Validity

        /// <summary>
        /// Date from which product will have status active (or when user renewed product pervious product status).
        /// Null means no limit.
        /// </summary>
        public DateTimeOffset? DateFrom { get; set; }

        /// <summary>
        /// Date when product will have status expired (or when user renewed product pervious product status).
        /// Null means no limit.
        /// </summary>
        public DateTimeOffset? DateTo { get; set; }

        #endregion

        /// <summary>
        /// Movies limit which describes how much VOD of this product user can use.
        /// </summary>
        public int MoviesLimit { get; set; }

        /// <summary>
        /// Movies usage which describes how much VOD of this product user used.
        /// </summary>
        public int MoviesUsage { get; set; }

        /// <summary>
        /// Playback time limit which describes what is playback time limit of this product.
        /// </summary>
        public TimeSpan? PlaybackTimeLimit { get; set; }

        /// <summary>
        /// Playback time usage which describes what is playback time used by user for this product.
        /// </summary>
        public TimeSpan? PlaybackTimeUsage { get; set; }
        /// <summary>
        /// Set only for products tied to a single movie. Nothing in this class fills it in.
        /// </summary>
        public MovieResult Movie { get; set; }

        public bool ProductRenewable { get; set; }
        public int? PaymentOrderId { get; set; }
        public DateTimeOffset? RenewalFirstPaymentDate { get; set; }
        public DateTimeOffset? RenewalNextPaymentDate { get; set; }
        public decimal? RenewalPrice { get; set; }
        public int VodsCount { get; set; }
        /// <summary>
        /// Null when the product does not renew. Read it together with RenewalPeriodCount.
        /// </summary>
        public RenewalPeriod? RenewalPeriod { get; set; }
        public int? RenewalPeriodCount { get; set; }
        /// <summary>
        /// Non-nullable, so a product without a specific period holds zero here rather than null.
        /// </summary>
        public int RenewalSpecificPeriodDurationMinutes { get; set; }
        public string Currency { get; set; }
        public bool CanCancelPaymentOrder { get; set; }

        #region Quality level
        public int? QualityLevelId { get; set; }
        public string QualityLevelName { get; set; }
        public string QualityLevelCodename { get; set; }
        #endregion

        /// <summary>
        /// Informs wheither subscription belongs to the Try and Buy campaign's period.
        /// </summary>
        public bool IsTryAndBuyPeriodActive { get; set; }

        public System.Collections.Generic.List<ImageResult> Images { get; set; }
        public string ImageUrl { get; set; }
        public string ImageName { get; set; }

        /// <summary>
        /// Shared by all four translated product texts. Replacing it changes every one of them at
        /// once.
        /// </summary>
        public TranslationDictionary Translations { get; set; }
        public string PaymentMethodServiceName { get; set; }

        public MediaContentResult MediaContent { get; set; }

        public DateTimeOffset? StartDateOfAvailability { get; set; }
        public DateTimeOffset? EndDateOfAvailability { get; set; }
    }

}
