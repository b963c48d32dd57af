/*
 * Returns continue entries for one page plus that page's pagination details.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetContinueContentsResponse : ServiceResponse
    {
        public List<ContinueResult> ContinueList { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}
