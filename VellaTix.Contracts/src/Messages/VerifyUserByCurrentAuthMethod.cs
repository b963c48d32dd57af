/*
 * Args for checking a user again with the current authentication method: platform, login,
 * password, IP, extra info, a long-expiry flag and the token. The response adds nothing beyond
 * ServiceResponse.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts;
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class VerifyUserByCurrentAuthMethodArgs
    {
        public string PlatformCodename { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Ip { get; set; }
        public Dictionary<string, string> AdditionalInfo { get; set; }
        public bool LongExpiration { get; set; }
        public string Token { get; set; }
    }

    public class VerifyUserByCurrentAuthenticationMethodResponse : ServiceResponse
    {
    }
}
