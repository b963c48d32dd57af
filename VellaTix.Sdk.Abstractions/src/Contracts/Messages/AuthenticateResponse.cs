using System;
using Newtonsoft.Json;
using RefreshTokenResult = VellaTix.Contracts.Messages.RefreshTokenResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Answer of a sign-in: the user's token and id, and the profile returned with them.
    /// </summary>
    public class AuthenticateResponse<TResult> : ServiceResponse where TResult : GetProfileResponse, new()
    {
        [JsonProperty(PropertyName = "lt")]
        public string Token { get; set; }

        [JsonProperty(PropertyName = "id")]
        public int UserId { get; set; }

        [JsonProperty(PropertyName = "ltet")]
        public DateTimeOffset TokenExpirationTime { get; set; }

        /// <summary>Whether the profile was created by this sign-in.</summary>
        [JsonProperty(PropertyName = "isnw")]
        public bool IsNew { get; set; }

        [JsonProperty(PropertyName = "ar")]
        public bool ActivationRequired { get; set; }

        [JsonProperty(PropertyName = "ap")]
        public TResult Profile { get; set; }

        [JsonProperty(PropertyName = "rtr")]
        public RefreshTokenResult RefreshToken { get; set; }
    }
}
