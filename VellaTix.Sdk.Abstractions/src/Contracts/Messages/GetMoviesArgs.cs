/*
 * Movie query arguments that combine custom filters, general filters and page-section selectors.
 * Paired members such as CategoryIds/OrCategoryIds or PersonRoles/OrPersonRoles are separate
 * properties, so callers fill each one on its own. PersonRoleArgs comes from Dordenor.Video
 * through the alias above. Every array is null until assigned, and value-typed members take their
 * defaults.
 */
using PersonRoleArgs = Dordenor.Video.Contracts.Messages.PersonRoleArgs;
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetMoviesArgs : IPlatformArgs
    {
        #region Properties

        public string PlatformCodename { get; set; }

        #region Custom filters

        public string PersonCodename { get; set; }

        public string CollectionCodename { get; set; }

        public string RelatedToMovieCodename { get; set; }

        public string RelatedToContentCodename { get; set; }

        public int[] CategoryIds { get; set; }

        public string[] CategoryCodenames { get; set; }

        public int[] ExcludedCategoryIds { get; set; }

        public string[] ExcludedCategoryCodenames { get; set; }

        public int[] OrCategoryIds { get; set; }

        public string[] OrCategoryCodenames { get; set; }

        public string[] OrCountryCodenames { get; set; }

        public string[] CountryCodenames { get; set; }

        public string[] MediaFileRoleCodenames { get; set; }

        /// <summary>
        /// Formats is read together with FormatsInMediaFileRoleCodename, which names one media-file
        /// role codename as a separate string.
        /// </summary>
        public MediaFileFormatType[] Formats { get; set; }

        public string FormatsInMediaFileRoleCodename { get; set; }

        public string ToplistCodename { get; set; }

        #endregion

        #region Filters

        public string Query { get; set; }

        public MoviesOrder Sort { get; set; }

        /// <summary>
        /// Nullable, so leaving it unset is a different state from false.
        /// </summary>
        public bool? Desc { get; set; }

        /// <summary>
        /// Page and Limit are non-nullable ints, so both are 0 unless set, unlike the nullable Page
        /// and Limit in the page and section requests.
        /// </summary>
        public int Page { get; set; }

        public int Limit { get; set; }

        public MediaContentType? MediaType { get; set; }

        public int? YearFrom { get; set; }

        public int? YearTo { get; set; }

        public int? DurationSecondsFrom { get; set; }

        public int? DurationSecondsTo { get; set; }

        public bool? Paid { get; set; }

        public bool? IsRecomended { get; set; }

        /// <summary>
        /// The null initializer matches the default for a string, so the property starts as null
        /// either way.
        /// </summary>
        public string Language { get; set; } = null;

        public MovieFlags MovieFlags { get; set; }

        public ProductFlags ProductFlags { get; set; }

        public MoviePostFilterArgs PostFilter { get; set; }

        public string ProductCodename { get; set; }

        public string UserToken { get; set; }

        public string[] OrIncludePlaylistCodenames { get; set; }

        public string[] OrExcludePlaylistCodenames{ get; set; }

        public string OrderCategoryTypeCodename { get; set; }

        public UserMoviesFlags UserMoviesFlags { get; set; }

        public string[] OrderCategoryCodenames { get; set; }

        public string OrderCustomAttribute { get; set; }

        /// <summary>
        /// Both role arrays use the aliased Dordenor.Video type.
        /// </summary>
        public PersonRoleArgs[] PersonRoles { get; set; }

        public PersonRoleArgs[] OrPersonRoles { get; set; }

        #region PageSection

        public string[] PageContentCodenames { get; set; }

        public string[] OrPageContentCodenames { get; set; }

        #endregion
        #endregion
        #endregion
    }
}
