/*
 * Responses to tile filtering. The first returns bare tile references, the V2 form returns tiles
 * with licence expiry; both carry pagination.
 */
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class FilterTilesResponse : ServiceResponse
    {
        public BaseTileResult[] TilesIds { get; set; }
        public PaginationResult Pagination { get; set; }
    }

    public class FilterTilesV2Response : ServiceResponse
    {
        public System.Collections.Generic.List<PurchasedTileResult> Tiles { get; set; }
        public PaginationResult Pagination { get; set; }
        /// <summary>
        /// Nullable, so null means the value was not reported, as distinct from false.
        /// </summary>
        public bool? HasFreeAssets { get; set; }
    }
}
