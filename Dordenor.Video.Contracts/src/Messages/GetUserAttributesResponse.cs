using Dordenor.Common.Contracts;
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Results for request user attributes
    /// </summary>
    public class GetUserAttributesResponse : ServiceResponse
    {
        /// <summary>
        /// Dictionary of user attributes
        /// </summary>
        public Dictionary<string, object> Attributes { get; set; }
    }
}
