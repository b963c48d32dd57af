/*
 * Source of tile descriptions and tile layouts, which StartupModule collects from each assembly.
 */
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Data;

namespace Dordenor.Modules.Mobile.Tiles
{
    public interface ITilesConfiguration
    {
        IEnumerable<TileDescription> LoadTilesDescription();

        IEnumerable<TileLayoutDescription> LoadTilesLayouts();
    }
}
