/*
 * Contract for a tile with a settable list of TileCountry values.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface ICountriesTile
    {
        List<TileCountry> Countries { get; set; }
    }
}
