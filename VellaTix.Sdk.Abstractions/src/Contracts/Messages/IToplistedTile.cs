/*
 * Tile contract that lists its toplists in a replaceable List.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IToplistedTile
    {
        List<TileToplist> Toplists { get; set; }
    }
}
