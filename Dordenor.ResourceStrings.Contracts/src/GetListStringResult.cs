using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// The result of listing resource strings
    /// </summary>
    public class GetListStringResult : ServiceResponse
    {
        /// <summary>
        /// List of strings encountered
        /// </summary>
        public List<ResourceStringResult> Strings { get; set; }
    }
}
