using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting a single movie
    /// </summary>
    public class GetMovieArgs : IPlatformArgs
    {
        /// <summary>
        /// Codename of movie that should be fetched. Either movie ID or movie code name is mandatory
        /// </summary>
        public string MovieCodename { get; set; }

        /// <summary>
        /// Unique movie ID, prefered method when requesting a single movie. Either movie ID or movie code name is mandatory
        /// </summary>
        public int? MovieId { get; set; }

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
        /// <summary>
        /// Flags selecting which additional movie data is loaded.
        /// </summary>
        public MovieFlags MovieFlags { get; set; }
        /// <summary>
        /// Flags selecting which product data is loaded with the movie.
        /// </summary>
        public ProductFlags ProductFlags { get; set; }
    }
}
