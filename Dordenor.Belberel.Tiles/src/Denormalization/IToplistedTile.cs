/*
 * Contract for a tile exposing a settable list of TileToplist entries.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IToplistedTile
    {
        List<TileToplist> Toplists { get; set; }
    }
}
