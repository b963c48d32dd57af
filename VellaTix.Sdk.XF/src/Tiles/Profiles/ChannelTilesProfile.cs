/*
 * Declares two tile descriptions that share the type code "chn" and the data model
 * ChannelDataModel but come from different API message types: one EPG channel tile and one
 * VellaTix channel tile.
 */
using System;
using System.Collections.Generic;
using VellaTix.Messages;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;
using Dordenor.Video.Epg.Messages;
using Belberel.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    public class ChannelTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        public override IEnumerable<TileDescription> LoadTilesDescription()
        {
            var vellaTixChannelTile = new TileDescription
            {
                ApiModelType = typeof(VellaTixChannelTile),
                DataModelType = typeof(ChannelDataModel),
                Type = "chn",
            };

            var epgChannelTile = new TileDescription
            {
                ApiModelType = typeof(EpgChannelTile),
                DataModelType = typeof(ChannelDataModel),
                Type = "chn",
            };
            // Both entries carry "chn"; the array places the EPG description ahead of the VellaTix
            // one.
            return new[] { epgChannelTile, vellaTixChannelTile };
        }
    }
}
