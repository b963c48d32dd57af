/*
 * Tile contract that holds related tiles as a replaceable List of BaseTile.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IRelatedTile
    {
        List<BaseTile> RelatedTiles { get; set; }
    }
}
