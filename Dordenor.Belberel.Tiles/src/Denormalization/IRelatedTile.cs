/*
 * Contract for a tile holding a list of other BaseTile instances.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IRelatedTile
    {
        List<BaseTile> RelatedTiles { get; set; }
    }
}
