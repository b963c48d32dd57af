/*
 * Describes two tile kinds, collections under the type code "col" and series under "ser", pairing
 * each API tile message type with a data model type.
 */
using System;
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;
using Dordenor.Belberel.Tiles.Messages;
using Belberel.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class CollectionTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            var collectionTilesDescription = new TileDescription
            {
                ApiModelType = typeof(CollectionTile),
                DataModelType = typeof(CollectionDataModel),
                Type = "col",
            };

            var seriesTilesDescription = new TileDescription
            {
                ApiModelType = typeof(SeriesTile),
                DataModelType = typeof(SeriesDataModel),
                Type = "ser",
            };
            // Neither entry sets MobileKind, unlike the EPG and VOD descriptions, so no layout
            // kind string is tied to them here.
            return new List<TileDescription>
            {
                collectionTilesDescription,
                seriesTilesDescription
            };
        }
    }
}
