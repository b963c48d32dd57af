using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting detail information about one person, e.g. director or actor
    /// </summary>
    public class GetPersonWithMoviesArgs
    {
        /// <summary>
        /// Codename of person
        /// </summary>
        public string PersonCodename { get; set; }

        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// ID of related category, if present only results related to specified category will be returned. If CategoryICodenames is also included it has priority over category IDs
        /// </summary>
        public int[] CategoryIds { get; set; }

        /// <summary>
        /// Codename of related category, if present only results related to specified category will be returned. If this is included it has priority over category IDs
        /// </summary>
        public string[] CategoryCodenames { get; set; }

        /// <summary>
        /// Includes the results with the given category IDs.
        /// </summary>
        public int[] OrCategoryIds { get; set; }

        /// <summary>
        /// Includes the results with the given category codenames.
        /// </summary>
        public string[] OrCategoryCodenames { get; set; }

        /// <summary>
        /// Sorting type can be by name, popularity or created date
        /// </summary>
        public MoviesOrder Sort { get; set; }

        /// <summary>
        /// DESC sort
        /// </summary>
        public bool? Desc { get; set; }

        /// <summary>
        /// Pagination page to fetch, valid only if pagination object is requested
        /// </summary>
        public int Page { get; set; }


        /// <summary>
        /// Page size, valid only is pagination object is requested
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// Flags selecting which additional movie data is loaded for the person's movies.
        /// </summary>
        public MovieFlags MovieFlags { get; set; }

        /// <summary>
        /// In what language should be the base data loaded
        /// </summary>
        public string Language { get; set; }
    }
}
