/*
 * Contract pairing a region-restriction on/off flag with a list of TileRegionRestriction entries.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IRegionRestrictedTile
    {
        bool IsRegionRestrictionEnabled { get; set; }
        List<TileRegionRestriction> RegionRestrictions { get; set; }
    }
}
