/*
 * Carries one page of page content info records together with the pagination data that places that
 * page within the full result set.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using PageContentInfoResult = VellaTix.Contracts.Messages.PageContentInfoResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetPageContentsInfoResult : ServiceResponse
    {
        public IEnumerable<PageContentInfoResult> ContentsInfo { get; set; }
        /// <summary>
        /// Describes the slice held in ContentsInfo; this type does nothing to keep the two
        /// consistent.
        /// </summary>
        public PaginationResult Pagination { get; set; }
    }
}
