/*
 * Tile contract whose images are a concrete List that can be replaced.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IManyImagesTile
    {
        List<TileImage> Images { get; set; }
    }
}
