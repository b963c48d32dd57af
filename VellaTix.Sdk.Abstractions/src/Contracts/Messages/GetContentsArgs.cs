namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Several filters can be combined. CategoryIds and CategoryCodenames are both "must have all"
    /// lists.
    /// </summary>
    public class GetContentsArgs : IPlatformArgs
    {
        /// <summary>
        /// Codename of platform to use for query filtering.
        /// </summary>
        public string PlatformCodename { get; set; }
        /// <summary>
        /// Ids of all categories that the content needs to have.
        /// </summary>
        public int[] CategoryIds { get; set; }
        /// <summary>
        /// Codenames of all categories the content needs to have.
        /// </summary>
        public string[] CategoryCodenames { get; set; }
        /// <summary>
        /// Codenames of categories that the content need to have at least one of selected types.
        /// </summary>
        public string[] OrCategoryCodenames { get; set; }
        /// <summary>
        /// Codename of Movie to find contents with the same category tags.
        /// </summary>
        public string RelatedToMovieCodename { get; set; }
        /// <summary>
        /// The string to search, such as "BIG BANG BOSS"
        /// </summary>
        public string Query { get; set; }
        /// <summary>
        /// How to sort the results. Use static ContentsOrder.
        /// </summary>
        public ContentsOrder Sort { get; set; }
        /// <summary>
        /// Should the result be in descending order?
        /// </summary>
        public bool? Desc { get; set; }
        /// <summary>
        /// Attribute used to sort by OrderCustomAttribute.
        /// </summary>
        public string OrderCustomAttribute { get; set; }
        /// <summary>
        /// Requested results page number. 1 based.
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// Number of results per page.
        /// </summary>
        public int Limit { get; set; }
        /// <summary>
        /// Filter contents of specific type only.
        /// </summary>
        public PageContentType? Type { get; set; }
        /// <summary>
        /// Flags to determine what should the helper return with the result.
        /// </summary>
        public ContentFlags ContentFlags { get; set; }
        /// <summary>
        /// Language codename, Also will fallback if codename not found
        /// </summary>
        public string Language { get; set; }
    }
}
