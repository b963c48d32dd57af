/*
 * Holds the common inputs of a purchase: user token, product and/or movie, platform, payment
 * method, client IP, an optional promo code, extra product codenames and the app version.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class BuyArgsBase : IPlatformArgs
    {
        public string TokenValue { get; set; }

        /// <summary>
        /// ProductCodename and/or MovieCodename must be specified
        /// </summary>
        public string ProductCodename { get; set; }
        public string PlatformCodename { get; set; }
        /// <summary>
        /// ProductCodename and/or MovieCodename must be specified
        /// </summary>
        public string MovieCodename { get; set; }
        public string PaymentMethodCodename { get; set; }
        public string Ip { get; set; }
        public string PromoCode { get; set; }
        /// <summary>
        /// Null when no expected amount is given.
        /// </summary>
        public decimal? ExpectedAmount { get; set; }
        public string[] AdditionalProductCodenames { get; set; }

        public string AppVersion { get; set; }
    }
}
