using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Results for requesting page content information
    /// </summary>
    public class GetPageContentsResult : ServiceResultBase
    {
        /// <summary>
        /// Pagination information
        /// </summary>
        public PaginationResult Pagination { get; set; }
        /// <summary>
        /// Page content information
        /// </summary>
        public IEnumerable<PageContentResult> Contents { get; set; }
    }
}
