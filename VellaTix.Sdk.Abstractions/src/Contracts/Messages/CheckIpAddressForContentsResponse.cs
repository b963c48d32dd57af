/*
 * Reports the regions of an IP address. For each content id it also says whether that content is
 * allowed there and in which regions it is offered.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckIpAddressForContentsResponse : ServiceResponse
    {
        public List<RegionResult> IpAddressRegions { get; set; }

        public Dictionary<int, ContentAvailabilityInfo> ContentAvailabilityInfos { get; set; }

        public string IpAddress { get; set; }
    }

    public class ContentAvailabilityInfo
    {
        public bool IsAllowed { get; set; }

        public List<RegionResult> ContentRegions { get; set; }
    }
}
