/*
 * Requests recommendation tiles for a toplist or tile on a platform, with sort order, direction
 * and optional paging. The response returns the tile results and their pagination.
 */
using RecommendationTileResult = Dordenor.Belberel.Tiles.Messages.RecommendationTileResult;
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetRecommendationTilesArgs : IUserArgs
    {
        public string ToplistCodename { get; set; }
        public string TileId { get; set; }
        public string PlatformCodename { get; set; }
        public RecommendationSortOrderType SortOrder { get; set; }
        public bool SortDesc { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// Unlike most args here, Page and Limit are nullable, so the request can omit paging
        /// entirely instead of sending zero.
        /// </summary>
        public int? Page { get; set; }
        public int? Limit { get; set; }
    }

    public class GetRecommendationTilesResponse : ServiceResponse
    {
        public RecommendationTileResult[] TilesIds { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}
