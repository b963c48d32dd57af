/*
 * Provides empty defaults for both tile configuration lists, so a derived profile overrides only
 * the list it contributes.
 */
using System.Collections.Generic;
using System.Linq;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    /// <summary>
    /// Base abstract class for tiles profiles
    /// </summary>
    public abstract class BaseTilesProfile : ITilesConfiguration
    {
        /// <inheritdoc />
        public virtual IEnumerable<TileDescription> LoadTilesDescription()
        {
            // An empty sequence rather than null lets callers enumerate every profile's result
            // without special cases.
            return Enumerable.Empty<TileDescription>();
        }

        /// <inheritdoc />
        public virtual IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            return Enumerable.Empty<TileLayoutDescription>();
        }
    }
}
