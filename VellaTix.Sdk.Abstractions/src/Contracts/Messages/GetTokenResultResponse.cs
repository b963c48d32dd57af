/*
 * Response wrapping one UserTokenResult, which describes a token through its user id, type, data,
 * expiry time, IP and value.
 */
using System;
using VellaTix.Sdk.Abstractions.Utils;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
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
