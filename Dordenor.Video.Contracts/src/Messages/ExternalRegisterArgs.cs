using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class ExternalRegisterArgs : IPlatformArgs, IRegionArgs
    {
        public string PlatformCodename { get; set; }

        public string AuthenticationMethodCodename { get; set; }

        public string ExternalToken { get; set; }

        public Dictionary<string, string> ExternalParameters { get; set; }

        public string Ip { get; set; }

        /// <summary>
        /// Email of user
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ticket will have Long Expiration time (time to live)
        /// </summary>
        /// <value>
        /// <c>true</c> if Long Expiration required; otherwise, <c>false</c>.
        /// </value>
        public bool LongExpiration { get; set; }

        /// <summary>
        /// Codename of user's region
        /// </summary>
        public string RegionCodename { get; set; }
    }
}
