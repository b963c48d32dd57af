/*
 * Returns one page of recommendation tile references, each with its validity window and toplist
 * position.
 */
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class GetRecommendationTilesResponse : ServiceResponse
    {
        public RecommendationTileResult[] TilesIds { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}
