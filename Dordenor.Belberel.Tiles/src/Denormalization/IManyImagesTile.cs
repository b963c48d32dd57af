/*
 * Contract for a tile that holds a settable list of TileImage entries.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IManyImagesTile
    {
        List<TileImage> Images { get; set; }
    }
}
