/*
 * Carries the parameters of a paged tile query: who asks and on which platform, the page and page
 * size, category, collection and product codenames, advanced filters, purchase state, product
 * type, sort order and tile types.
 */
using VellaTix.Sdk.Abstractions.Services;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Arguments of the v2 tile filter.
    /// </summary>
    public class FilterTilesV2Args
    {
        public string UserToken { get; set; }
        public string PlatformCodename { get; set; }
        public int Page { get; set; }
        public int Limit { get; set; }
        public IList<string> AndCategoryCodenames { get; set; }
        public IList<string> OrCategoryCodenames { get; set; }
        public IEnumerable<AdvancedFilterInfo> AdvancedFilters { get; set; }
        public IList<string> OrCollectionCodenames { get; set; }
        public IList<string> OrProductCodenames { get; set; }
        /// <summary>
        /// Nullable, so leaving it unset stays distinct from asking for false.
        /// </summary>
        public bool? IsPurchased { get; set; }
        public Dordenor.Video.Contracts.Messages.ProductType? ProductType { get; set; }
        public IList<Dordenor.Belberel.Tiles.Messages.SortInfo> Sort { get; set; }
        public IList<string> TileTypes { get; set; }
    }
}
