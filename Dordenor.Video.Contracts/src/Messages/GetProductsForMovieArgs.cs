using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for request a single product
    /// </summary>
    public class GetProductsForMovieArgs : IPlatformArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Codename of the movie whose products are requested.
        /// </summary>
        public string MovieCodename { get; set; }
        /// <summary>
        /// Flags selecting which additional product data is loaded.
        /// </summary>
        public ProductFlags ProductFlags { get; set; }
    }
}
