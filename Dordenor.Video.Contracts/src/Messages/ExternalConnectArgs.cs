/*
 * Request carrying both a local token and an external token, plus extra external parameters, the
 * authentication method codename, the platform and the client IP.
 */
using System.Collections.Generic;
using Dordenor.Authentication.Contracts.Messages;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class ExternalConnectArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }

        public string AuthenticationMethodCodename { get; set; }

        public string LocalToken { get; set; }

        public string ExternalToken { get; set; }

        public Dictionary<string, string> ExternalParameters { get; set; }

        public string Ip { get; set; }
    }
}
