using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting a list of movies
    /// </summary>
    public class GetMoviesArgs : IPlatformArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Codename of person
        /// </summary>
        public string PersonCodename { get; set; }

        /// <summary>
        /// Codename of collection
        /// </summary>
        public string CollectionCodename { get; set; }

        /// <summary>
        /// Codename of movie
        /// </summary>
        public string RelatedToMovieCodename { get; set; }

        /// <summary>
        /// Codename of content
        /// </summary>
        public string RelatedToContentCodename { get; set; }

        /// <summary>
        /// ID of related category, if present only results related to specified category will be returned. If CategoryICodenames is also included it has priority over category IDs
        /// </summary>
        public int[] CategoryIds { get; set; }

        /// <summary>
        /// Codename of related category, if present only results related to specified category will be returned. If this is included it has priority over category IDs
        /// </summary>
        public string[] CategoryCodenames { get; set; }

        /// <summary>
        /// ID of excluded category, if present only results NOT related to specified category will be returned. If ExcludedCategoryICodenames is also included it has priority over category IDs
        /// </summary>
        public int[] ExcludedCategoryIds { get; set; }

        /// <summary>
        /// Codename of excluded category, if present only results NOT related to specified category will be returned. If this is included it has priority over category IDs
        /// </summary>
        public string[] ExcludedCategoryCodenames { get; set; }

        /// <summary>
        /// Includes the results with the given category IDs.
        /// </summary>
        public int[] OrCategoryIds { get; set; }

        /// <summary>
        /// Includes the results with the given category codenames.
        /// </summary>
        public string[] OrCategoryCodenames { get; set; }

        /// <summary>
        /// Countries to be included in results
        /// </summary>
        public string[] OrCountryCodenames { get; set; }

        /// <summary>
        /// Countries to be searched in
        /// </summary>
        public string[] CountryCodenames { get; set; }

        /// <summary>
        /// Media file roles to be included in results
        /// </summary>
        public string[] MediaFileRoleCodenames { get; set; }

        /// <summary>
        /// Media file formats to be included in results
        /// </summary>
        public MediaFileFormatType[] Formats { get; set; }

        /// <summary>
        /// Filters games with media files in required formats and in specified media file role
        /// </summary>
        public string FormatsInMediaFileRoleCodename { get; set; }

        /// <summary>
        /// Codename of toplist, if present only results assigned to this toplist will be returned
        /// </summary>
        public string ToplistCodename { get; set; }

        /// <summary>
        /// Search query, if present only results matching search criteria will be returned. Syntax similar to Google search engine
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// Sorting type can be by name, custom attribute, popularity or created date
        /// </summary>
        public MoviesOrder Sort { get; set; }

        /// <summary>
        /// DESC sort ? available only if custom attribute is selected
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
        /// Type of movie to fetch. This affects all sorting and other operations related to movies
        /// </summary>
        public MediaContentType? MediaType { get; set; }

        /// <summary>
        /// From release year
        /// </summary>
        public int? YearFrom { get; set; }

        /// <summary>
        /// To release year
        /// </summary>
        public int? YearTo { get; set; }

        /// <summary>
        /// Minimal duration in seconds
        /// </summary>
        public int? DurationSecondsFrom { get; set; }

        /// <summary>
        /// Maximal duration in seconds
        /// </summary>
        public int? DurationSecondsTo { get; set; }

        /// <summary>
        /// Paid or free only result filter
        /// </summary>
        public bool? Paid { get; set; }

        /// <summary>
        /// Filters by the recommended flag; null applies no filter.
        /// </summary>
        public bool? IsRecomended { get; set; }

        /// <summary>
        /// In what language should be the base data loaded
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Additional flags
        /// </summary>
        public MovieFlags MovieFlags { get; set; }


        /// <summary>
        /// Flags selecting which product data is loaded for each movie.
        /// </summary>
        public ProductFlags ProductFlags { get; set; }

        /// <summary>
        /// Post filter arguments, that can't be applied in database using query
        /// </summary>
        public MoviePostFilterArgs PostFilter { get; set; }

        /// <summary>
        /// Codename of a product used to narrow the movies.
        /// </summary>
        public string ProductCodename { get; set; }

        /// <summary>
        /// Token of the user for user-dependent filtering.
        /// </summary>
        public string UserToken { get; set; }

        /// <summary>
        /// could be always overriden by ProductFlags
        /// </summary>
        public string[] OrIncludePlaylistCodenames { get; set; }
        
        /// <summary>
        /// could be always overriden by ProductFlags
        /// </summary>
        public string[] OrExcludePlaylistCodenames { get; set; }

        /// <summary>
        /// Codename of the category type used for ordering.
        /// </summary>
        public string OrderCategoryTypeCodename { get; set; }

        /// <summary>
        /// Flags for filters that depend on the requesting user.
        /// </summary>
        public UserMoviesFlags UserMoviesFlags { get; set; }

        /// <summary>
        /// Category codenames used for ordering.
        /// </summary>
        public string[] OrderCategoryCodenames { get; set; }

        /// <summary>
        /// Name of custom attribute to sort by. This is active only if sort is by custom attribute
        /// </summary>
        public string OrderCustomAttribute { get; set; }

        /// <summary>
        /// Roles of people on movies that should match the filter
        /// </summary>
        public PersonRoleArgs[] PersonRoles { get; set; }

        /// <summary>
        /// Roles of people on movies, where at least one role has to match (OR condition)
        /// </summary>
        public PersonRoleArgs[] OrPersonRoles { get; set; }

        /// <summary>
        /// Page content codenames that results are matched against.
        /// </summary>
        public string[] PageContentCodenames { get; set; }
        /// <summary>
        /// Page content codenames of which any one may match.
        /// </summary>
        public string[] OrPageContentCodenames { get; set; }
    }
}
