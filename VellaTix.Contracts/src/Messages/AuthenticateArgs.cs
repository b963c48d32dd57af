/*
 * Carries the login, password, client IP and extra string key-value data for one sign-in attempt
 * on a named platform, plus a long-expiration flag.
 */
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class AuthenticateArgs
    {
        public string PlatformCodename { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Ip { get; set; }        
        public Dictionary<string, string> AdditionalInfo { get; set; }
        public bool LongExpiration { get; set; }
    }
}
