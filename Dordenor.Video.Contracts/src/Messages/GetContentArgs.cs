using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetContentArgs : IPlatformArgs
    {
        /// <summary>
        /// Codename of content
        /// </summary>
        public string PageContentCodename { get; set; }
        
        /// <summary>
        /// Codename of platform
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Token for allowing access to not-yet-public content
        /// </summary>
        public string PreviewToken { get; set; }

        /// <summary>
        /// What content attributes should be contained in the result
        /// </summary>
        public ContentFlags ContentFlags { get; set; }

        /// <summary>
        /// Language code in ISO 639-1 format
        /// </summary>
        public string Language { get; set; }
    }
}
