using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting the user's contents to continue watching. Page and Limit are
    /// nullable here, unlike most paged args.
    /// </summary>
    public class GetContinueContentsArgs : IPlatformArgs, IUserArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Pagination page to fetch, valid only if pagination object is requested
        /// </summary>
        public int? Page { get; set; }

        /// <summary>
        /// Page size, valid only is pagination object is requested
        /// </summary>
        public int? Limit { get; set; }

        /// <summary>
        /// API may return only content relatet to specified product
        /// </summary>
        public int[] ContentIds { get; set; }

        /// <summary>
        /// When true, contents the user has already watched are also returned.
        /// </summary>
        public bool IncludeWatched { get; set; }
    }
}
