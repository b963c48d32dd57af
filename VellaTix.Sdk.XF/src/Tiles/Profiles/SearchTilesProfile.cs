/*
 * Registers the search screen layouts: a channel item with its own tile model, plus containers for
 * channels, program and VOD result groups, a header, and tags. Only the channel item sets a
 * TileType; the container and header entries name a view cell alone.
 */
using System.Collections.Generic;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Belberel.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.XF.Tiles.Profiles
{
    /// <summary>
    /// Search tiles.
    /// </summary>
    public class SearchTilesProfile : BaseTilesProfile, ITilesConfiguration
    {
        /// <inheritdoc />
        public override IEnumerable<TileLayoutDescription> LoadTilesLayouts()
        {
            TileLayoutDescription searchChannelTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "search-channel",
                ViewCellType = typeof(SearchChannelCell),
                TileType = typeof(SearchChannelTileModel)
            };

            // No TileType or width is set for the containers, so these entries supply only the
            // cell to render.
            TileLayoutDescription searchChannelsContainerTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "search-channels-container",
                ViewCellType = typeof(SearchChannelsContainer),
            };

            // Program and VOD result groups get separate kinds and cells rather than sharing one
            // entry.
            TileLayoutDescription searchGroupContainerProgramsTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "search-group-container-programs",
                ViewCellType = typeof(SearchGroupContainerProgramsCell),
            };

            TileLayoutDescription searchGroupContainerVodsTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "search-group-container-vods",
                ViewCellType = typeof(SearchGroupContainerVodsCell),
            };

            TileLayoutDescription searchHeaderTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "search-header",
                ViewCellType = typeof(SearchHeaderCell),
            };

            TileLayoutDescription searchTagsContainerTileLayout = new TileLayoutDescription
            {
                MobileLayoutKind = "search-tags-container",
                ViewCellType = typeof(SearchTagsContainerCell),
            };

            // All six entries are returned in declaration order, in a new list on each call.
            return new List<TileLayoutDescription>
            {
                searchChannelTileLayout,
                searchChannelsContainerTileLayout,
                searchGroupContainerProgramsTileLayout,
                searchGroupContainerVodsTileLayout,
                searchHeaderTileLayout,
                searchTagsContainerTileLayout
            };
        }
    }
}
