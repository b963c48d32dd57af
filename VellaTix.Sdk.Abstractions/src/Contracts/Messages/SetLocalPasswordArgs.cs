namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Request to set a local password for the user or device holding TokenValue.
    /// </summary>
    public class SetLocalPasswordArgs : IPlatformArgs
    {
        /// <summary>
        /// Device/User Access Token
        /// </summary>
        public string TokenValue { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Platform Instance for signin procedure
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Authentication method to set password (Authentication method requestring this operation)
        /// </summary>
        public string AuthenticationMethodCodename { get; set; }

        /// <summary>
        /// Client IP sent along with the password change.
        /// </summary>
        public string Ip { get; set; }
    }
}
