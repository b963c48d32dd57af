/*
 * Exchanges a refresh token for a new access token. The args give the platform, the refresh token,
 * the client IP and whether a long expiry is wanted. The response returns the token, its expiry
 * and the profile.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts;
using Newtonsoft.Json;
using System;

namespace VellaTix.Contracts.Messages
{
    public class RefreshAuthTokenArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public string RefreshToken { get; set; }
        public string Ip { get; set; }
        public bool LongExpiration { get; set; }
    }

    public class RefreshAuthTokenResponse : ServiceResponse
    {
        public string Token { get; set; }
        public DateTimeOffset TokenExpirationTime { get; set; }
        public GetProfileResponse Profile { get; set; }
    }

    public class RefreshTokenResult
    {
        /// <summary>
        /// Newtonsoft.Json writes and reads this pair under the short names rtt and rttet.
        /// </summary>
        [JsonProperty(PropertyName = "rtt")]
        public string Token { get; set; }
        [JsonProperty(PropertyName = "rttet")]
        public DateTimeOffset TokenExpirationTime { get; set; }
    }
}
