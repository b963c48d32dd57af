/*
 * Contract for a tile exposing a settable list of TileCategory entries.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface ICategorizedTile
    {
        List<TileCategory> Categories { get; set; }
    }
}
