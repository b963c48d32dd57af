/*
 * Service response wrapping one user token record, which holds the user ID, token type, a data
 * string, expiration time, an Ip string and the token value.
 */
using System;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetTokenResultResponse : ServiceResponse
    {
        public UserTokenResult UserTokenResult { get; set; }
    }
    public class UserTokenResult
    {
        public int UserId { get; set; }
        public UserTokenType Type { get; set; }
        public string Data { get; set; }
        public DateTimeOffset ExpirationTime { get; set; }
        public string Ip { get; set; }

        public string TokenValue { get; set; }
    }
}
