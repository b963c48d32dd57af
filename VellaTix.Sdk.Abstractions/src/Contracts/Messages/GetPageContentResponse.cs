/*
 * Response holding the page's section contents, plus pagination data in a PaginationResult.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetPageContentResponse : ServiceResponse
    {
        #region Properties

        public List<SectionContent> SectionContents { get; set; }
        public PaginationResult Pagination { get; set; }
        #endregion
    }
}
