using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting a single movie
    /// </summary>
    public class GetMovieByIdArgs : IPlatformArgs
    {
        /// <summary>
        /// A plain int, so it is always present; 0 is sent when it is not set.
        /// </summary>
        public int MovieId { get; set; }
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Unique generated identifier that identifies previewer, aquired by AuthenticationService:GetPreviewToken request.
        /// </summary>
        public string PreviewToken { get; set; }

        /// <summary>
        /// In what language should be the base data loaded
        /// </summary>
        public string Language { get; set; }
    }
}
