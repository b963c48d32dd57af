/*
 * Region restriction contract: an on switch plus a replaceable list of TileRegionRestriction
 * entries.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IRegionRestrictedTile
    {
        bool IsRegionRestrictionEnabled { get; set; }
        List<TileRegionRestriction> RegionRestrictions { get; set; }
    }
}
