/*
 * Registers the "ssn" tile type, mapping the SeasonTile API model to SeasonDataModel with no
 * MobileKind, as a one-element array rather than a list; LoadTilesLayouts is not overridden.
 */
using System;
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class SeasonTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            var tileDescription = new TileDescription
            {
                ApiModelType = typeof(SeasonTile),
                DataModelType = typeof(SeasonDataModel),
                Type = "ssn"
            };

            return new[] { tileDescription };
        }
    }
}
