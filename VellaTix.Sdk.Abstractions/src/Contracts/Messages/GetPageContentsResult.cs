/*
 * Returns a page of full page content records plus the pagination for that page; it shares
 * ServiceResultBase with the single-record GetPageContentResult.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using PageContentResult = Dordenor.Video.Contracts.Messages.PageContentResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetPageContentsResult : ServiceResultBase
    {
        public PaginationResult Pagination { get; set; }
        /// <summary>
        /// A plain IEnumerable setter, so it stays null unless the caller assigns it.
        /// </summary>
        public IEnumerable<PageContentResult> Contents { get; set; }
    }
}
