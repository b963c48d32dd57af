/*
 * Tile contract that exposes its categories as a get-only list of TileCategory.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface ICategorizedTile
    {
        IList<TileCategory> Categories { get; }
    }
}
