/*
 * Request and response for exchanging a login code for tokens. The args carry the code, a key and
 * the platform. The response returns an access token and a refresh token, each with a nullable
 * expiry, plus the code status.
 */
using Dordenor.Common;
using System;

namespace VellaTix.Contracts.Messages
{
    public class GetTokenForLoginCodeArgs
    {
        public string LoginCode { get; set; }
        public string LoginKey { get; set; }
        public string PlatformCodename { get; set; }
    }

    public class GetTokenForLoginCodeResponse : ServiceResponse
    {
        public string Token { get; set; }
        public DateTimeOffset? TokenExpirationTime { get; set; }
        public string RefreshToken { get; set; }
        public DateTimeOffset? RefreshTokenExpirationTime { get; set; }
        public LoginCodeStatus LoginCodeStatus { get; set; }
    }
}
