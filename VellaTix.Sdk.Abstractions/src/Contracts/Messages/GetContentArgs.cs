namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{ 
    /// <summary>
    /// A single content looked up by codename or id.
    /// </summary>
    public class GetContentArgs : IPlatformArgs
    { 
        /// <summary>
        /// Codename or id of a page content type TvChannel, LiveStream, Asset, Category or Script.
        /// </summary>
        public string PageContentCodename { get; set; }
        /// <summary>
        /// Codename of platform to use for query filtering.
        /// </summary>
        public string PlatformCodename { get; set; }
        /// <summary>
        /// Token for unauthorized access.
        /// </summary>
        public string PreviewToken { get; set; }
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
