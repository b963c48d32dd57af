/*
 * Returns one page of sitemap rows together with the pagination data that describes it.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class GetSitemapDataResponse : ServiceResponse
    {
        public PaginationResult Pagination { get; set; }
        public IEnumerable<SitemapRow> SitemapRows { get; set; }
    }
}
