/*
 * Registers two channel tile descriptions that share the type code chn and the ChannelDataModel
 * data model but come from different API model types, the EPG channel tile and the VellaTix
 * channel tile. No layouts are added, so the base class returns none.
 */
using System.Collections.Generic;
using VellaTix.Messages;
using Dordenor.Modules.Mobile.Tiles;
using Dordenor.Video.Epg.Messages;
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class ChannelTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            var talladexChannelTileDescription = new TileDescription()
            {
                ApiModelType = typeof(VellaTixChannelTile),
                DataModelType = typeof(ChannelDataModel),
                Type = "chn"
            };

            var epgChannelTileDescription = new TileDescription()
            {
                ApiModelType = typeof(EpgChannelTile),
                DataModelType = typeof(ChannelDataModel),
                Type = "chn"
            };

            // The EPG description is placed first in the returned array.
            TileDescription[] tiles = {epgChannelTileDescription, talladexChannelTileDescription};

            return tiles;
        }
    }
}
