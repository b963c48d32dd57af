/*
 * Service result that pairs one person with a sequence of movies, plus pagination data describing
 * which page of movies was returned.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPersonWithMoviesResult : ServiceResultBase
    {
        public PersonResult Person { get; set; }
        public IEnumerable<MovieResult> Movies { get; set; }

        /// <summary>
        /// Results pagination description
        /// </summary>
        public PaginationResult Pagination { get; set; }
    }
}
