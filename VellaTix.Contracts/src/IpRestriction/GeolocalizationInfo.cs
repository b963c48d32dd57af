using System.Collections.Generic;

namespace Dordenor.IpRestriction.Contract.Messages
{
    /// <summary>
    /// Whether an operation is allowed in the user's current region.
    /// </summary>
    public class GeolocalizationInfo
    {
        public RegionResult CurrentRegion { get; set; }

        public IEnumerable<RegionResult> AllowedRegions { get; set; }

        public string Operation { get; set; }

        public bool IsAllowed { get; set; }

        public bool IsRestricted { get; set; }
    }
}
