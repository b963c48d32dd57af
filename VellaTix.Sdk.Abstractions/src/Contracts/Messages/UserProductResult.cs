using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Information about user's product.
    /// </summary>
    public class UserProductResult
    {
        /// <summary>
        /// Backing fields hold the base-language text; the getters below prefer an entry from
        /// Translations.
        /// </summary>
        private string productName;
        private string productDescription;
        private string productShortDescription;
        private string productLongDescription;

        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        /// <value>
        /// The transaction identifier unique identifier for given transaction (e.g. in adyen or other payment system).
        /// </value>
        public int TransactionId { get; set; }

        /// <summary>
        /// Gets or sets the transaction item identifier.
        /// </summary>
        /// <value>
        /// The transaction item identifier.
        /// </value>
        public int TransactionItemId { get; set; }

        /// <summary>
        /// The main transaction item identifier.
        /// </summary>
        public int? MainTransactionItemId { get; set; }

        /// <summary>
        /// Gets or sets the transaction create date.
        /// </summary>
        /// <value>
        /// The transaction create date.
        /// </value>
        public DateTimeOffset TransactionCreateDate { get; set; }

        /// <summary>
        /// Transaction state
        /// </summary>
        public TransactionState TransactionState { get; set; }

        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        /// <value>
        /// The product identifier.
        /// </value>
        public int ProductId { get; set; }

        /// <summary>
        /// Gets or sets the product codename.
        /// </summary>
        /// <value>
        /// The product codename.
        /// </value>
        public string ProductCodename { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string ProductName
        {
            // The value read depends on Translations, so it can differ from the value that was
            // set; "Name" is the translation key.
            get { return TranslationHelper.Translate(Translations, "Name", productName); }
            set { productName = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string ProductDescription
        {
            // Same lookup as ProductName, under the "Description" key.
            get { return TranslationHelper.Translate(Translations, "Description", productDescription); }
            set { productDescription = value; }
        }

        /// <summary>
        /// The short description
        /// </summary>
        public string ProductShortDescription
        {
            // Same lookup, under the "ShortDescription" key.
            get { return TranslationHelper.Translate(Translations, "ShortDescription", productShortDescription); }
            set { productShortDescription = value; }
        }

        /// <summary>
        /// The long description
        /// </summary>
        public string ProductLongDescription
        {
            // Same lookup, under the "LongDescription" key.
            get { return TranslationHelper.Translate(Translations, "LongDescription", productLongDescription); }
            set { productLongDescription = value; }
        }

        /// <summary>
        /// Gets or sets the type of the product.
        /// </summary>
        /// <value>
        /// The type of the product.
        /// </value>
        public ProductType ProductType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is for sale.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is for sale; otherwise, <c>false</c>.
        /// </value>
        public bool IsForSale { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// price of product
        /// </value>
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets or sets FromDate
        /// </summary>
        /// <value>
        /// the date when support for user was activated
        /// </value>
        public DateTimeOffset? DateFrom { get; set; }

        /// <summary>
        /// Gets or sets ToDate
        /// </summary>
        /// <value>
        /// the date until support for user is granted
        /// </value>
        public DateTimeOffset? DateTo { get; set; }

        /// <summary>
        /// Gets or sets MoviesLimit
        /// </summary>
        /// <value>
        /// maximum number of movies, which user can watch, for <code>ProductType == ProductType.PluggedMovie</code>
        /// 0 for <code>ProductType == ProductType.Subscription</code>
        /// </value>
        public int MoviesLimit { get; set; }

        /// <summary>
        /// Gets or sets MoviesUsage
        /// </summary>
        /// <value>
        /// how many MediaContents were streamed by client, for <code>ProductType == ProductType.PluggedMovie</code>
        /// </value>
        public int MoviesUsage { get; set; }

        /// <summary>
        /// When ProductType is equal to <see cref="ProductType.PluggedMovie"/> this value is default value of playback time session in seconds.
        /// This value can be null if time session is not defined for given plugged movie and manager product.
        /// </summary>
        public TimeSpan? PlaybackTimeLimit { get; set; }

        /// <summary>
        /// Gets or sets PlaybackTimeUsage
        /// </summary>
        /// <value>
        /// how many time MediaContents were streamed by client, for <code>ProductType == ProductType.PluggedMovie</code>
        /// </value>
        public TimeSpan? PlaybackTimeUsage { get; set; }

        /// <summary>
        /// Movie
        /// </summary>
        /// <value>
        /// Associated Movie in case of <code>ProductType == ProductType.PluggedMovie</code> else null.
        /// </value>
        public MovieResult Movie { get; set; }

        /// <summary>
        /// Whether can be product renewed
        /// </summary>
        public bool ProductRenewable { get; set; }

        /// <summary>
        /// The payment order code linked with <see cref="UserProductResult"/>
        /// </summary>
        public int? PaymentOrderId { get; set; }

        /// <summary>
        /// The date when the product <see cref="UserProductResult"/> was added
        /// </summary>
        public DateTimeOffset? RenewalFirstPaymentDate { get; set; }

        /// <summary>
        /// The date of the first renewal of the last paid non renewed promotion
        /// </summary>
        public DateTimeOffset? RenewalNextPaymentDate { get; set; }

        /// <summary>
        /// The price of the first renewal of the last paid non renewed promotion in area of <see cref="Currency"/>
        /// </summary>
        public decimal? RenewalPrice { get; set; }

        /// <summary>
        /// Count of Vods in mm
        /// </summary>
        public int VodsCount { get; set; }

        /// <summary>
        /// The period of product renewal
        /// </summary>
        public RenewalPeriod? RenewalPeriod { get; set; }

        /// <summary>
        /// The amount of product renewal
        /// </summary>
        public int? RenewalPeriodCount { get; set; }

        /// <summary>
        /// The amount of product period to Specific Period Duration in minutes
        /// . Value should be provided when <see cref="RenewalPeriod"/> = <see cref="VideoService.Contracts.CV.Renewals.RenewalPeriod.SpecificPeriodDurationMinutes"/>
        /// </summary>
        public int RenewalSpecificPeriodDurationMinutes { get; set; }

        /// <summary>
        /// The currency for which we present product renewal data
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Can cancel PaymentOrder associated with product
        /// </summary>
        public bool CanCancelPaymentOrder { get; set; }

        /// <summary>
        /// Vod product content quality parameters
        /// </summary>
        public int? QualityLevelId { get; set; }

        /// <summary>
        /// /// Label with quality level name displayed by client in product presentation
        /// </summary>
        public string QualityLevelName { get; set; }

        /// <summary>
        /// /// Internal codename of quality level of the product
        /// </summary>
        public string QualityLevelCodename { get; set; }

        /// <summary>
        /// Is "try and buy" period started
        /// </summary>
        public bool IsTryAndBuyPeriodActive { get; set; }

        /// <summary>
        /// Images
        /// </summary>
        public List<ImageResult> Images { get; set; }

        /// <summary>
        /// The url of the first <see cref="ImageType.Default"/> image, if any, otherwise <see langword="null"/>
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// The name of the first <see cref="ImageType.Default"/> image, if any, otherwise <see langword="null"/>
        /// It's value is a composition of the image structure values: CategoryCodename_ImageType
        /// </summary>
        public string ImageName { get; set; }

        /// <summary>
        /// Gets or sets the translations.
        /// </summary>
        /// <value>
        /// The translations.
        /// </value>
        public TranslationDictionary Translations { get; set; }

        /// <summary>
        /// Gets or sets the name of the payment method service.
        /// </summary>
        /// <value>
        /// The name of the payment method service.
        /// </value>
        public string PaymentMethodServiceName { get; set; }

        /// <summary>
        /// Media content presented in product.
        /// Used to build product navigation
        /// </summary>
        public MediaContentResult MediaContent { get; set; }

        /// <summary>
        /// The start of the time period in which payment can be done on given product
        /// </summary>
        public DateTimeOffset? StartDateOfAvailability { get; set; }

        /// <summary>
        /// The end of the time period in which payment can be done on given product
        /// </summary>
        public DateTimeOffset? EndDateOfAvailability { get; set; }

        /// <summary>
        /// ExternalIds
        /// </summary>
        /// <value>
        /// External Ids
        /// </value>
        public List<ExternalId> ExternalIds { get; set; }
    }
}
