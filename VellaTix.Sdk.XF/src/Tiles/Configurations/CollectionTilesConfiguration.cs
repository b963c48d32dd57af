/*
 * Registers one tile type, "col", pairing the CollectionTile API model with CollectionDataModel;
 * it sets no MobileKind, and LoadTilesLayouts is not overridden.
 */
using System;
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class CollectionTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            var tileDescription = new TileDescription
            {
                ApiModelType = typeof(CollectionTile),
                DataModelType = typeof(CollectionDataModel),
                Type = "col"
            };

            return new List<TileDescription> {tileDescription};
        }
    }
}
