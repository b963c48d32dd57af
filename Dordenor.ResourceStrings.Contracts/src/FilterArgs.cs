using System.Collections.Generic;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// Get string for a specific entity type and id
    /// </summary>
    public class FilterArgs : GetListStringArgs
    {
        /// <summary>
        /// Entity type in which strings are related to
        /// </summary>
        public string EntityType { get; set; }

        /// <summary>
        /// The id of the entities
        /// </summary>
        public List<int> EntityIds { get; set; }
    }
}
