/*
 * Returns a page's section contents together with pagination data for the requested page and
 * limit.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class GetPageContentResponse : ServiceResponse
    {
        public List<SectionContent> SectionContents { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}
