using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Payments.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class BuyArgsBase : IPlatformArgs
    {
        public string TokenValue { get; set; }

        public string ProductCodename { get; set; }

        public string PlatformCodename { get; set; }

        /// <summary>
        /// Deprecated, use ProductCodename
        /// </summary>
        public string MovieCodename { get; set; }
        
        /// <summary>
        /// Code name of payment method
        /// </summary>
        public string PaymentMethodCodename { get; set; }

        /// <summary>
        /// Ip address of buyer
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// Promo code
        /// </summary>
        public string PromoCode { get; set; }

        /// <summary>
        /// Amount validation
        /// </summary>
        public decimal? ExpectedAmount { get; set; }

        /// <summary>
        /// Extra products named alongside ProductCodename in the same purchase request.
        /// </summary>
        public string[] AdditionalProductCodenames { get; set; }

        public string AppVersion { get; set; }
    }

    public class BuySmsArgs : BuyArgsBase
    {
        public string Code { get; set; }
    }

    public class BuyOnlineArgs : BuyArgsBase
    {
        public string Channel { get; set; }

        /// <summary>
        /// Both AdditionalData and AdditionalInfo are free-form string maps. They are separate
        /// properties, so a value placed in one is not seen through the other.
        /// </summary>
        public Dictionary<string, string> AdditionalData { get; set; }

        public string ReturnUrlFailed { get; set; }

        public string ReturnUrlSuccess { get; set; }

        public IDictionary<string, string> AdditionalInfo { get; set; }

        /// <summary>
        /// Optimization flag, merges Buy+BuyConfirm and if needed TopUpBalance+BuyConfirm request to one method call,
        /// </summary>
        public bool TryAndBuy { get; set; }

    }

    public class BuyConfirmArgs : IPlatformArgs
    {
        public string PaymentMethodCodename { get; set; }

        public string PlatformCodename { get; set; }

        public Dictionary<string, string> CallbackParameters { get; set; }
    }

    public class BuyExternalArgs : BuyArgsBase
    {
        public Dictionary<string, string> Parameters { get; set; }

        public string Credential { get; set; }

    }
}
