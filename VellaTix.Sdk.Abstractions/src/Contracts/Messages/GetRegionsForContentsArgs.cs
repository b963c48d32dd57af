/*
 * Request and response for the region data of many content items at once, with results keyed by
 * content id. Each entry says whether region restriction is on and lists the regions.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetRegionsForContentsArgs
    {
        /// <summary>
        /// Limit: 50
        /// </summary>
        public List<int> ContentIds { get; set; }
    }

    public class GetRegionsForContentsResponse : ServiceResponse
    {
        /// <summary>
        /// Key to Value pair of contentId and Regions
        /// </summary>
        public Dictionary<int, ContentRegionsInfo> RegionInfos { get; set; }
    }

    public class ContentRegionsInfo
    {
        /// <summary>
        /// The flag and the Regions list are separate properties, each set on its own.
        /// </summary>
        public bool IsRegionRestrictionActive { get; set; }
        public List<RegionResult> Regions { get; set; }
    }
}
