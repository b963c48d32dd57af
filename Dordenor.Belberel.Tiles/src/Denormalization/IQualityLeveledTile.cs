/*
 * Contract for a tile exposing its list of TileQualityLevel entries.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IQualityLeveledTile
    {
        List<TileQualityLevel> QualityLevels { get; set; }
    }
}
