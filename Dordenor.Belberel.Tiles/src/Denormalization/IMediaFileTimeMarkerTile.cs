/*
 * Contract for a tile carrying a list of TileMediaFileTimeMarker entries.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IMediaFileTimeMarkerTile
    {
        List<TileMediaFileTimeMarker> MediaFileTimeMarkers { get; set; }
    }
}
