using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Results for request a list of products
    /// </summary>
    public class GetProductsResult : ServiceResultBase
    {
        /// <summary>
        /// Pagination information
        /// </summary>
        public PaginationResult Pagination { get; set; }

        /// <summary>
        /// Product information 
        /// </summary>
        public IEnumerable<ProductResult> Products { get; set; }
    }
}
