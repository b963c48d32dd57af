using System;
using Dordenor.Common;
using Newtonsoft.Json;

namespace VellaTix.Contracts.Messages
{
    /// <summary>
    /// TResult must be a GetProfileResponse with a parameterless constructor, so the profile type
    /// can be extended per platform.
    /// </summary>
    public class AuthenticateResponse<TResult> : ServiceResponse where TResult : GetProfileResponse, new()
    {
        /// <summary>
        /// Token użytkownika
        /// </summary>
        [JsonProperty(PropertyName = "lt")]
        public string Token { get; set; }

        /// <summary>
        /// Identyfikator użytkownika
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int UserId { get; set; }

        [JsonProperty(PropertyName = "ltet")]
        public DateTimeOffset TokenExpirationTime { get; set; }

        /// <summary>
        /// Czy profil został dodany przy okazji logowania
        /// </summary>
        [JsonProperty(PropertyName = "isnw")]
        public bool IsNew { get; set; }

        /// <summary>
        /// Czy konieczne jest aby użytkownik wykonał aktywację konta?
        /// </summary>
        [JsonProperty(PropertyName = "ar")]
        public bool ActivationRequired { get; set; }

        /// <summary>
        /// The user's profile, returned in the same response as the token.
        /// </summary>
        [JsonProperty(PropertyName = "ap")]
        public TResult Profile { get; set; }

        /// <summary>
        /// null <=> brak akcji
        /// </summary>
        [JsonProperty(PropertyName = "rtr")]
        public RefreshTokenResult RefreshToken { get; set; }
    }
}
