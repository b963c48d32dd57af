using System.Collections.Generic;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// Arguments for list
    /// </summary>
    public class GetListStringArgs
    {
        /// <summary>
        /// The languages in which the strings will be rendered
        /// </summary>
        public List<string> Languages { get; set; }

        /// <summary>
        /// The group codenames of the resource strings
        /// </summary>
        public List<string> GroupCodenames { get; set; }
    }
}
