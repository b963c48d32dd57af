using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Obsoleted. Please use GetContentsV2Args since 2018.6.19; added fileterProduct argument
    /// Obsoleted. Please use GetContentsApi2Args since 2018.5.31; added product limit, reference #30124
    /// </summary>
    public class GetContentsArgs : IPlatformArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// ID of related category, if present only results related to specified category will be returned. If CategoryCodenames is also included it has priority over category IDs
        /// </summary>
        public int[] CategoryIds { get; set; }

        /// <summary>
        /// Codename of related category, if present only results related to specified category will be returned. If this is included it has priority over category IDs
        /// </summary>
        public string[] CategoryCodenames { get; set; }

        /// <summary>
        /// Category codenames of which any one may match, as opposed to CategoryCodenames.
        /// </summary>
        public string[] OrCategoryCodenames { get; set; }

        /// <summary>
        /// Codename of a movie whose related contents are requested.
        /// </summary>
        public string RelatedToMovieCodename { get; set; }

        /// <summary>
        /// Search query, if present only results matching search criteria will be returned. Syntax similar to Google search engine
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// Sorting type can be by name, custom attribute, popularity or created date
        /// </summary>
        public ContentsOrder Sort { get; set; }

        /// <summary>
        /// DESC sort ? available only if custom attribute is selected
        /// </summary>
        public bool? Desc { get; set; }

        /// <summary>
        /// Name of custom attribute to sort by. This is active only if sort is by custom attribute
        /// </summary>
        public string OrderCustomAttribute { get; set; }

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
        public PageContentType Type { get; set; }

        /// <summary>
        /// From what section this request comes
        /// </summary>
        public ContentFlags ContentFlags { get; set; }

        /// <summary>
        /// In what language should be the base data loaded
        /// </summary>
        public string Language { get; set; }
    }
}
