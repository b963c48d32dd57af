namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Request for use a free code
    /// </summary>
    public class UseFreeCodeArgs : IPlatformArgs, IUserArgs
    {
        /// <summary>
        /// IP address of the customer. For statistical purpose.
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// Voucher Code - Free Code to be used to get the benefits of Product. Required.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// User Token. Required.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Platform name.
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Product to be gained.
        /// </summary>
        public string ProductCodename { get; set; }

        /// <summary>
        /// Current MediaContent shown to user.
        /// </summary>
        public string ContentCodename { get; set; }
    }
}
