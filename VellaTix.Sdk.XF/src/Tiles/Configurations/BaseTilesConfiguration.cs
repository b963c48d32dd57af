/*
 * Base for tile configurations: both loaders return empty sequences rather than null, so
 * subclasses override only the one they supply.
 */
using System.Collections.Generic;
using System.Linq;
using Dordenor.Modules.Mobile.Tiles;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
	public abstract class BaseTilesConfiguration : ITilesConfiguration
	{
		public virtual IEnumerable<TileDescription> LoadTilesDescription()
		{
			return Enumerable.Empty<TileDescription>();
		}

		public virtual IEnumerable<TileLayoutDescription> LoadTilesLayouts()
		{
			return Enumerable.Empty<TileLayoutDescription>();
		}
	}
}
