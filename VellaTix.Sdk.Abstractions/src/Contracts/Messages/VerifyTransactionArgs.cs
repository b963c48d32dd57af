using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Request to verify results of transaction in proper payment system
    /// </summary>
    public class VerifyTransactionArgs
    {
        /// <summary>
        /// Gets or sets the user token.
        /// </summary>
        /// <value>
        /// The user token.
        /// </value>
        public string UserToken { get; set; }

        /// <summary>
        /// Gets or sets the platform codename.
        /// </summary>
        /// <value>
        /// The platform codename.
        /// </value>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Gets or sets the payment method codename.
        /// </summary>
        /// <value>
        /// The payment method codename.
        /// </value>
        public string PaymentMethodCodename { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public Dictionary<string, string> Parameters { get; set; }
    }
}
