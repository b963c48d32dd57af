using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Sets free-form user attributes; values are untyped, so each must be serializable.
    /// </summary>
    public class SetUserAttributesArgs : IUserArgs, IPlatformArgs
    {
        /// <summary>
        /// Optional, when not set, info will be will be set for userToken/token authentifation
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Platform Instance for signin procedure
        /// </summary>
        public string PlatformCodename { get; set; }

        public Dictionary<string, object> Attributes { get; set; }
    }
}
