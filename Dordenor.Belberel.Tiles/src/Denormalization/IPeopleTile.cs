/*
 * Contract for a tile exposing a settable list of TilePerson entries.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IPeopleTile
    {
        List<TilePerson> People { get; set; }
    }
}
