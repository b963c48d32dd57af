/*
 * Converts image-role and template-size enum values into tile types, and supplies a numeric size
 * for each tile-size and image-role pair.
 */
using Dordenor.Modules.Mobile.Data;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Tiles
{
	public interface ITilesLayoutConfiguration
	{
        ImageRole GetImageRole(ImageRoleEnum imageRoleEnum);

        /// <summary>
        /// A lookup must match both tuple parts.
        /// </summary>
        IDictionary<(TileSize TileSize, ImageRole ImageRole), double> GetSizesMap();

        TileSize GetTileSize(TemplateSizeEnum templateSizeEnum);
    }
}
