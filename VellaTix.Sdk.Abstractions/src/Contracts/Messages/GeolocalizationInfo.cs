/*
 * Describes geolocation rules for one operation: current region, allowed regions, and allowed and
 * restricted flags.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GeolocalizationInfo
    {
        public RegionResult CurrentRegion { get; set; }
        public IEnumerable<RegionResult> AllowedRegions { get; set; }
        public string Operation { get; set; }
        public bool IsAllowed { get; set; }
        public bool IsRestricted { get; set; }
    }
}
