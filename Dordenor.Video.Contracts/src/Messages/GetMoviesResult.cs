using System.Collections.Generic;
using System.Linq;
using Dordenor.Common.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Result of a movie list query together with the filter objects that were applied.
    /// </summary>
    public class GetMoviesResult : ServiceValidationResult
    {
        /// <summary>
        /// Initializes the collection members.
        /// </summary>
        public GetMoviesResult()
        {
            // Both lists start empty, so a result with no matches carries empty collections rather
            // than null.
            Movies = new List<MovieResult>();
            // FilterCategories also starts empty; the other filter members stay null until set.
            FilterCategories = new List<CategoryResult>();
        }

        /// <summary>
        /// List of results from query
        /// </summary>
        public IEnumerable<MovieResult> Movies { get; set; }

        /// <summary>
        /// Category search criteria if applied
        /// </summary>
        public IEnumerable<CategoryResult> FilterCategories { get; set; }

        /// <summary>
        /// Toplist search criteria if applied
        /// </summary>
        public ToplistResult FilterToplist { get; set; }

        /// <summary>
        /// Person search
        /// </summary>
        public PersonResult FilterPerson { get; set; }

        /// <summary>
        /// Collection search
        /// </summary>
        public CollectionResult FilterCollection { get; set; }

        /// <summary>
        /// Results pagination description
        /// </summary>
        public PaginationResult Pagination { get; set; }

        /// <summary>
        /// Describes what is returned in result set
        /// </summary>
        public FullTextSearchDescriptionResult FullTextAdditionalInfo { get; set; }

        /// <summary>
        /// Person roles search criteria if applied
        /// </summary>
        public IEnumerable<PersonRoleResult> FilterPeopleRole { get; set; }
    }
}
