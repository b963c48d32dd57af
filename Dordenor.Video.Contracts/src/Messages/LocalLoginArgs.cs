/*
 * Carries a local login attempt: credentials, client IP, platform and authentication method
 * codenames, a long-expiration flag and an optional dictionary of extra key-value data.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class LocalLoginArgs : IPlatformArgs
    {
        public string Login { get; set; }

        public string Password { get; set; }

        public string Ip { get; set; }

        public string PlatformCodename { get; set; }

        public string AuthenticationMethodCodename { get; set; }

        public bool LongExpiration { get; set; }

        /// <summary>
        /// Some key-value pairs which may be used
        /// </summary>
        public Dictionary<string, string> AdditionalInfo { get; set; }
    }
}
