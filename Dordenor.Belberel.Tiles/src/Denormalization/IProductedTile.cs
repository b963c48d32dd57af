/*
 * Contract for a tile listing product codenames as plain strings.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IProductedTile
    {
        List<string> ProductCodenames { get; set; }
    }
}
