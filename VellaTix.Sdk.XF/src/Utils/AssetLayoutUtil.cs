/*
 * Builds layout-kind names of the form base-size-role, and from one tile layout description
 * derives a variant for every size and image role pair, each with its width. The width table
 * drives GenerateTileLayouts, which takes its kind names from GetLayoutKind. The second
 * GetLayoutKind overload first maps the contract enums onto the tile enums, with defaults for
 * values it cannot map.
 */
using System.Collections.Generic;
using System.Linq;
using VellaTix.Contracts.Messages;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Modules.Mobile.Tiles;
using Dordenor.Modules.Mobile.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Utils
{
    public static class AssetLayoutUtil
    {
        private static readonly Dictionary<TileSize, string> sizeKeyDict = new Dictionary<TileSize, string>
        {
            {TileSize.Fit, "fit"},
            {TileSize.Small, "small"},
            {TileSize.Medium, "medium"},
            {TileSize.Large, "large"}
        };

        private static readonly Dictionary<ImageRole, string> roleKeyDict = new Dictionary<ImageRole, string>
        {
            {ImageRole.Photo, "photo"},
            {ImageRole.Poster, "poster"},
            {ImageRole.Mix, "mix"}
        };

        /// <summary>
        /// A width of -1 marks the Fit size; GenerateTileLayouts names its width through a resource
        /// key instead. For each size, the poster width is no larger than the photo and mix widths.
        /// </summary>
        private static readonly Dictionary<(TileSize size, ImageRole role), double> widthDict = new Dictionary<(TileSize size, ImageRole role), double>
        {
            { ( TileSize.Fit, ImageRole.Photo ), -1 },
            { ( TileSize.Fit, ImageRole.Poster ), -1 },
            { ( TileSize.Fit, ImageRole.Mix ), -1 },

            { ( TileSize.Small, ImageRole.Photo ), 180 },
            { ( TileSize.Medium, ImageRole.Photo ), 200 },
            { ( TileSize.Large, ImageRole.Photo ), 280 },

            { ( TileSize.Small, ImageRole.Poster ), 130 },
            { ( TileSize.Medium, ImageRole.Poster ), 130 },
            { ( TileSize.Large, ImageRole.Poster ), 160 },

            { ( TileSize.Small, ImageRole.Mix ), 180 },
            { ( TileSize.Medium, ImageRole.Mix ), 200 },
            { ( TileSize.Large, ImageRole.Mix ), 280 }
        };

        /// <summary>
        /// No template size maps to Fit, so names built through the enum overload never end in a
        /// -fit part.
        /// </summary>
        public static readonly Dictionary<TemplateSizeEnum, TileSize> templateSizeDict = new Dictionary<TemplateSizeEnum, TileSize>
        {
            { TemplateSizeEnum.Small, TileSize.Small },
            { TemplateSizeEnum.Medium, TileSize.Medium },
            { TemplateSizeEnum.Large, TileSize.Large },
        };

        public static readonly Dictionary<ImageRoleEnum, ImageRole> imageRoleDict = new Dictionary<ImageRoleEnum, ImageRole>
        {
            { ImageRoleEnum.Photo, ImageRole.Photo },
            { ImageRoleEnum.Poster, ImageRole.Poster },
            { ImageRoleEnum.Mix, ImageRole.Mix },
        };

        public static IEnumerable<TileLayoutDescription> GenerateTileLayouts(this TileLayoutDescription layoutDescription)
        {
            // A null description gives an empty sequence, not one that holds null.
            if (layoutDescription == null)
                return Enumerable.Empty<TileLayoutDescription>();

            // The original description comes first. Every size and role in the width table has a
            // key, so each of its 12 entries adds a variant, 13 layouts in all.
            var result = new List<TileLayoutDescription> { layoutDescription };

            foreach (var wKey in widthDict)
            {
                var layoutKind = GetLayoutKind(layoutDescription.MobileLayoutKind, wKey.Key.size, wKey.Key.role);
                // Skips a pair whose size or role has no key, because GetLayoutKind then returns
                // the base kind unchanged.
                if (layoutKind == layoutDescription.MobileLayoutKind)
                    continue;

                var resourceKey = string.Empty;

                // Only Fit tiles get a resource key: Poster uses VodTileWidth, and Photo or Mix
                // use CollectionTileWidth. Sized tiles keep an empty key and a fixed width.
                if (wKey.Key.size == TileSize.Fit)
                {
                    resourceKey = wKey.Key.role == ImageRole.Poster
                        ? "VodTileWidth"
                        : "CollectionTileWidth";
                }

                // Example: base grid with (Large, Poster) gives kind grid-large-poster, width 160,
                // an empty resource key and role Poster.
                var td = new TileLayoutDescription
                {
                    MobileLayoutKind = layoutKind,
                    TileType = layoutDescription.TileType,
                    ViewCellType = layoutDescription.ViewCellType,
                    TileWidth = wKey.Value,
                    TileWidthResourceKey = resourceKey,
                    ImageRole = wKey.Key.role
                };

                result.Add(td);
            }

            return result;
        }

        public static string GetLayoutKind(string baseLayoutKind, TileSize size, ImageRole imageRole)
        {
            if (!sizeKeyDict.TryGetValue(size, out string sizeKey))
                return baseLayoutKind;
            if (!roleKeyDict.TryGetValue(imageRole, out string roleKey))
                return baseLayoutKind;

            // Example: (grid, Medium, Mix) gives grid-medium-mix.
            return $"{baseLayoutKind}-{sizeKey}-{roleKey}";
        }

        public static string GetLayoutKind(string baseLayoutKind, TemplateSizeEnum templateSize, ImageRoleEnum imageRoleEnum)
        {
            // An unmapped template size falls back to Small and an unmapped role to Photo, so this
            // overload always returns a name with a suffix. Example: an unknown size with Poster
            // gives base-small-poster.
            if (!templateSizeDict.TryGetValue(templateSize, out TileSize size))
                size = TileSize.Small;
            if (!imageRoleDict.TryGetValue(imageRoleEnum, out ImageRole imageRole))
                imageRole = ImageRole.Photo;

            return GetLayoutKind(baseLayoutKind, size, imageRole);
        }
    }
}
