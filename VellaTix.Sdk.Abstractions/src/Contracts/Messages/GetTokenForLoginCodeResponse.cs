/*
 * Response to a login code exchange. It holds the login code status, plus an access token and a
 * refresh token, each with a nullable expiry time.
 */
using System;
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTokenForLoginCodeResponse : ServiceResponse
    {
        public string Token { get; set; }
        public DateTimeOffset? TokenExpirationTime { get; set; }
        public string RefreshToken { get; set; }
        public DateTimeOffset? RefreshTokenExpirationTime { get; set; }
        public LoginCodeStatus LoginCodeStatus { get; set; }
    }
}
