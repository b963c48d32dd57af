/*
 * One page of a user's continue-watching entries together with its pagination details.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts
{
    public class GetContinueContentsResponse : Common.ServiceResponse
    {
        public List<ContinueResult> ContinueList { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}
