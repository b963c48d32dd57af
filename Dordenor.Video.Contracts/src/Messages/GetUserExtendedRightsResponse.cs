using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Response with rights attributes per content id and for the user as a whole.
    /// </summary>
    public class GetUserExtendedRightsResponse : ServiceResponse
    {
        /// <summary>
        /// Inner dictionary contains attribute list on content
        /// </summary>
        public Dictionary<int, Dictionary<string, object>> UserContentRights { get; set; }

        /// <summary>
        /// Attribute list of user rights
        /// </summary>
        public Dictionary<string, object> UserRights { get; set; }
    }
}
