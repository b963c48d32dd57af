/*
 * Paged list of collections with filter categories and pagination data, extending
 * ServiceValidationResult.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCollectionsResult : ServiceValidationResult
    {
        public GetCollectionsResult()
        {
            // Starts as an empty list, so Collections can be enumerated without a null check
            // unless a caller sets it to null.
            Collections = new List<CollectionResult>();
        }

        public IEnumerable<CollectionResult> Collections { get; set; }

        public IEnumerable<CategoryResult> FilterCategories { get; set; }

        public PaginationResult Pagination { get; set; }
    }
}
