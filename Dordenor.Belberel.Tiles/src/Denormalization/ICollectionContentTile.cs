/*
 * Contract for a tile holding a settable list of CollectionContentTile entries.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface ICollectionContentTile
    {
        List<CollectionContentTile> Collections { get; set; }
    }
}
