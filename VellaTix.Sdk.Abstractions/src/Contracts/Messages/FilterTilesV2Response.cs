/*
 * Returns one page of purchased tiles together with pagination info, on top of the common response
 * fields.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class FilterTilesV2Response : ServiceResponse
    {
        public List<PurchasedTileResult> Tiles { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}
