using System.Collections.Generic;

namespace Belberel.Social.XF.Data
{
    /// <summary>
    /// Represents an Google social configuration
    /// </summary>
    public class GoogleConfig
    {
        /// <summary>
        /// Gets or sets the client identifier
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// Gets or sets the permission scopes (server side)
        /// </summary>
        public string Scopes { get; set; }

        /// <summary>
        /// Gets or sets the url Token vallidation
        /// </summary>
        public string TokenVallidationUrl { get; set; }

        /// <summary>
        /// Gets or sets the hosted domain used for restirict sign in.
        /// </summary>
        public string HostedDomain { get; set; }

        /// <summary>
        /// Gets or sets the platform configuartion dictionary.
        /// </summary>
        public Dictionary<string, GooglePlatformConfig> Platforms { get; set; }
    }
}
