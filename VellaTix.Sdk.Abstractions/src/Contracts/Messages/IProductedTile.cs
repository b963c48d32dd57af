/*
 * Tile contract that lists product codenames in a replaceable List of strings.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IProductedTile
    {
        List<string> ProductCodenames { get; set; }
    }
}
