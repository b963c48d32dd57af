/*
 * Defines request and result pairs for fetching one person by codename. GetPersonArgs pairs with
 * GetPersonResult and returns only the person. GetPersonWithMoviesArgs pairs with
 * GetPersonWithMoviesResult. That pair adds platform, category id and codename filters, the Or
 * variants of both, sort, direction, paging, movie flags and language. Its result returns the
 * person, that person's movies and the pagination for the returned page.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using PersonResult = Dordenor.Video.Contracts.Messages.PersonResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetPersonArgs
    {
        public string PersonCodename { get; set; }
    }

    public class GetPersonResult : ServiceResultBase
    {
        public PersonResult Person { get; set; }
    }

    public class GetPersonWithMoviesArgs
    {
        public string PersonCodename { get; set; }
        public string PlatformCodename { get; set; }
        public int[] CategoryIds { get; set; }
        public string[] CategoryCodenames { get; set; }
        public int[] OrCategoryIds { get; set; }
        public string[] OrCategoryCodenames { get; set; }
        public MoviesOrder Sort { get; set; }
        /// <summary>
        /// Desc is nullable, so a request can leave the direction unset rather than choosing one.
        /// </summary>
        public bool? Desc { get; set; }
        public int Page { get; set; }
        /// <summary>
        /// Page and Limit default to zero when the caller leaves them unset.
        /// </summary>
        public int Limit { get; set; }
        public MovieFlags MovieFlags { get; set; }
        public string Language { get; set; }
        
    }

    public class GetPersonWithMoviesResult : ServiceResultBase
    {
        public PersonResult Person { get; set; }
        /// <summary>
        /// List of movies where person participates
        /// </summary>
        public IEnumerable<MovieResult> Movies { get; set; }
        public PaginationResult Pagination { get; set; }
    }
}
