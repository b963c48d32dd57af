/*
 * Supplies the six layouts of the search screen and no tile types: a channel entry plus headers
 * and containers. Only search-channel pairs its view cell with a tile model,
 * SearchChannelTileModel. The channels container, the programme and VOD group containers, the
 * header and the tags container name a view cell only. Nothing is generated through
 * ITilesLayoutService, so the returned list is exactly these six.
 */
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.Configurations
{
    public class SearchTilesConfiguration : BaseTilesConfiguration, ITilesConfiguration
    {
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            var searchChannel = new TileLayoutDescription
            {
                MobileLayoutKind = "search-channel",
                ViewCellType = typeof(SearchChannelCell),
                TileType = typeof(SearchChannelTileModel)
            };

            var searchChannelsContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "search-channels-container",
                ViewCellType = typeof(SearchChannelsContainer)
            };

            // Programmes and VODs get separate group containers, each with its own cell type.
            var searchGroupContainerPrograms = new TileLayoutDescription
            {
                MobileLayoutKind = "search-group-container-programs",
                ViewCellType = typeof(SearchGroupContainerProgramsCell)
            };

            var searchGroupContainerVods = new TileLayoutDescription
            {
                MobileLayoutKind = "search-group-container-vods",
                ViewCellType = typeof(SearchGroupContainerVodsCell)
            };

            var searchHeader = new TileLayoutDescription
            {
                MobileLayoutKind = "search-header",
                ViewCellType = typeof(SearchHeaderCell)
            };

            var searchTagsContainer = new TileLayoutDescription
            {
                MobileLayoutKind = "search-tags-container",
                ViewCellType = typeof(SearchTagsContainerCell)
            };

            // Returned in declaration order.
            return new List<TileLayoutDescription> { searchChannel, searchChannelsContainer, searchGroupContainerPrograms, searchGroupContainerVods, searchHeader, searchTagsContainer };
        }
    }
}
