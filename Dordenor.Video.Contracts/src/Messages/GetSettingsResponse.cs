using Dordenor.Common.Contracts;
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Results for request platform settings
    /// </summary>
    public class GetSettingsResponse : ServiceResponse
    {
        /// <summary>
        /// Dictionary of platform settings
        /// </summary>
        public Dictionary<string, object> Settings { get; set; }
    }
}
