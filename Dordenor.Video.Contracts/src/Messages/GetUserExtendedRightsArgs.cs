using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for loading a user's extended rights, optionally limited to some contents.
    /// </summary>
    public class GetUserExtendedRightsArgs
    {
        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string UserToken { get; set; }

        /// <summary>
        /// If NULL, returns all UserContentRights, otherwise returns rights only for specified content ids
        /// </summary>
        public List<int> ContentIds { get; set; }
    }
}
