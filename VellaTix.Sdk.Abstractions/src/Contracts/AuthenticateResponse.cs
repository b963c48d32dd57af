using System;
using Dordenor.Common;
using VellaTix.Contracts.Messages;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts
{
    /// <summary>
    /// TResult must have a public parameterless constructor, so any profile subtype used here needs
    /// one to be created on deserialization.
    /// </summary>
    public class AuthenticateResponse<TResult> : ServiceResponse where TResult : GetProfileResponse, new()
    {
        /// <summary>
        /// Authentication token for user authorization in other requests.
        /// </summary>
        [JsonProperty(PropertyName = "lt")]
        public string Token { get; set; }

        /// <summary>
        /// User identifier.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int UserId { get; set; }

        /// <summary>
        /// The expiration time of authentication token.
        /// </summary>
        [JsonProperty(PropertyName = "ltet")]
        public DateTimeOffset TokenExpirationTime { get; set; }

        /// <summary>
        /// Indicates whether user is new (true)
        /// Otherwise is old (false).
        /// </summary>
        [JsonProperty(PropertyName = "isnw")]
        public bool IsNew { get; set; }

        /// <summary>
        /// The flag that indicates the account needs additional user activation steps after successful authorization. 
        /// E.g. confirmation of email or therms and conditions.
        /// Attributes specifieds what claims needs to be verified.
        /// </summary>
        [JsonProperty(PropertyName = "ar")]
        public bool ActivationRequired { get; set; }

        /// <summary>
        /// The profile of the authenticated user.
        /// </summary>
        [JsonProperty(PropertyName = "ap")]
        public TResult Profile { get; set; }

        /// <summary>
        /// Shows if a token refreshment was successful (activated device is trying to receive some content)
        /// </summary>
        [JsonProperty(PropertyName = "rtr")]
        public RefreshTokenResult RefreshToken { get; set; }
    }
}
