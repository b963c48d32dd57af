/*
 * Returns a sequence of page content info entries together with their pagination data.
 */
using Dordenor.Common;
using Dordenor.Common.Contracts;
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class GetPageContentsInfoResult : ServiceResponse
    {
        public IEnumerable<PageContentInfoResult> ContentsInfo { get; set; }

        public PaginationResult Pagination { get; set; }
    }
}
