/*
 * Turns template size and image role codes into tile sizes and image roles, and exposes a fixed
 * table of image widths keyed by size and role. All three tables are static, so every instance
 * shares them. Template sizes missing from the table become XSmall, and image roles missing from
 * the table become ImageRole's default.
 */
using Dordenor.Modules.Mobile.Data;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Infrastructure;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Tiles
{
    public class TilesLayoutConfiguration : ITilesLayoutConfiguration
    {
        /// <summary>
        /// Widths by tile size and image role. The default size maps to -1 for every role, and
        /// icons take the photo widths. Indexer initializers overwrite a repeated key, so if
        /// default(TileSize) equals a named size, that size's later entry replaces the -1.
        /// </summary>
        protected static readonly IDictionary<(TileSize size, ImageRole imageRole), double> sizesMap = new Dictionary<(TileSize size, ImageRole imageRole), double>()
        {
            [(default(TileSize), ImageRole.Photo)] = -1d,
            [(default(TileSize), ImageRole.Poster)] = -1d,
            [(default(TileSize), ImageRole.Icon)] = -1d,
            [(TileSize.XSmall, ImageRole.Photo)] = CalleLinConstants.Sizes.SmallPhotoTileWidth,
            [(TileSize.Small, ImageRole.Photo)] = CalleLinConstants.Sizes.MediumPhotoTileWidth,
            [(TileSize.Medium, ImageRole.Photo)] = CalleLinConstants.Sizes.LargePhotoTileWidth,
            [(TileSize.Large, ImageRole.Photo)] = CalleLinConstants.Sizes.XLargePhotoTileWidth,
            [(TileSize.XSmall, ImageRole.Poster)] = CalleLinConstants.Sizes.SmallPosterTileWidth,
            [(TileSize.Small, ImageRole.Poster)] = CalleLinConstants.Sizes.MediumPosterTileWidth,
            [(TileSize.Medium, ImageRole.Poster)] = CalleLinConstants.Sizes.LargePosterTileWidth,
            [(TileSize.Large, ImageRole.Poster)] = CalleLinConstants.Sizes.XLargePosterTileWidth,
            [(TileSize.XSmall, ImageRole.Icon)] = CalleLinConstants.Sizes.SmallPhotoTileWidth,
            [(TileSize.Small, ImageRole.Icon)] = CalleLinConstants.Sizes.MediumPhotoTileWidth,
            [(TileSize.Medium, ImageRole.Icon)] = CalleLinConstants.Sizes.LargePhotoTileWidth,
            [(TileSize.Large, ImageRole.Icon)] = CalleLinConstants.Sizes.XLargePhotoTileWidth
        };

        protected static readonly IDictionary<TemplateSizeEnum, TileSize> templateSizeDict = new Dictionary<TemplateSizeEnum, TileSize>()
        {
            [TemplateSizeEnum.Xsmall_40pxTitle] = TileSize.XSmall,
            [TemplateSizeEnum.Small_60pxTitle] = TileSize.Small,
            [TemplateSizeEnum.Medium_80pxTitle] = TileSize.Medium,
            [TemplateSizeEnum.Large_110pxTitle] = TileSize.Large
        };

        protected static readonly IDictionary<ImageRoleEnum, ImageRole> imageRoleDict = new Dictionary<ImageRoleEnum, ImageRole>()
        {
            [ImageRoleEnum.Photo] = ImageRole.Photo,
            [ImageRoleEnum.Poster] = ImageRole.Poster,
            [ImageRoleEnum.Icon] = ImageRole.Icon
        };

        /// <summary>
        /// Returns the shared static dictionary itself, so changes made through it reach every
        /// instance.
        /// </summary>
        public IDictionary<(TileSize TileSize, ImageRole ImageRole), double> GetSizesMap()
        {
            return sizesMap;
        }

        public TileSize GetTileSize(TemplateSizeEnum templateSizeEnum)
        {
            // Any TemplateSizeEnum value outside the four listed ones falls back to XSmall.
            if (!TilesLayoutConfiguration.templateSizeDict.TryGetValue(templateSizeEnum, out var tileSize))
                tileSize = TileSize.XSmall;
            return tileSize;
        }

        public ImageRole GetImageRole(ImageRoleEnum imageRoleEnum)
        {
            // An unlisted ImageRoleEnum value gives default(ImageRole), the enum's zero value.
            if (!TilesLayoutConfiguration.imageRoleDict.TryGetValue(imageRoleEnum, out var imageRole))
                imageRole = default;
            return imageRole;
        }
    }
}
