using System.Collections.Generic;
using System.Linq;
using Dordenor.Common.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Result of a people query together with pagination.
    /// </summary>
    public class GetPeopleResult : ServiceValidationResult
    {
        /// <summary>
        /// Initializes People.
        /// </summary>
        public GetPeopleResult()
        {
            // People starts empty, so an empty result carries no null list.
            People = new List<PersonExtResult>();
        }

        /// <summary>
        /// List of results from query
        /// </summary>
        public IEnumerable<PersonExtResult> People { get; set; }

        /// <summary>
        /// Results pagination description
        /// </summary>
        public PaginationResult Pagination { get; set; }
    }
}
