/*
 * Converts the sort list and the optional product type from the page parameters into the Dordenor
 * message types. Each enum value is matched by its name. Nulls are passed through rather than
 * thrown on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TilesSortDirection = Dordenor.Belberel.Tiles.Messages.SortDirection;
using TilesSortInfo = Dordenor.Belberel.Tiles.Messages.SortInfo;
using VideoProductType = Dordenor.Video.Contracts.Messages.ProductType;

namespace VellaTix.Sdk.Portable.Extensions
{
    /// <summary>
    /// The page parameters carry the VellaTix SortInfo/ProductType; FilterTilesV2Args (what
    /// IVodService sends) takes the Dordenor SortInfo and ProductType (TilesSortInfo, VideoProductType). Same members; mapped by name.
    /// </summary>
    public static class FilterTilesArgsExtensions
    {
        /// <summary>
        /// Returns null for a null list and skips null entries. A direction whose name has no match
        /// in TilesSortDirection becomes that enum's default.
        /// </summary>
        public static List<TilesSortInfo> ToTilesSort(this IEnumerable<VellaTix.Sdk.Abstractions.Contracts.Messages.SortInfo> sort)
        {
            return sort?
                .Where(x => x != null)
                .Select(x => new TilesSortInfo
                {
                    Field = x.Field,
                    Direction = Enum.TryParse(x.Direction.ToString(), out TilesSortDirection direction) ? direction : default,
                    IsRaw = x.IsRaw,
                })
                .ToList();
        }

        public static VideoProductType? ToVideoProductType(this VellaTix.Sdk.Abstractions.Contracts.Messages.ProductType? productType)
        {
            // Null stays null. A name that does not parse also gives null, so no wrong product
            // type is ever sent.
            return productType.HasValue && Enum.TryParse(productType.Value.ToString(), out VideoProductType value)
                ? value
                : (VideoProductType?)null;
        }
    }
}
