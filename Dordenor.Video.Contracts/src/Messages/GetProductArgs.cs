using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for request a single product
    /// </summary>
    public class GetProductArgs : IPlatformArgs
    {
        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Unique product ID, prefered method when requesting a single product. Either product ID or product code name is mandatory
        /// </summary>
        public int? ProductId { get; set; }

        /// <summary>
        /// Codename of product that should be fetched. Either product ID or product code name is mandatory
        /// </summary>
        public string ProductCodename { get; set; }

        /// <summary>
        /// Flags selecting which additional product data is loaded.
        /// </summary>
        public ProductFlags ProductFlags { get; set; }

        /// <summary>
        /// In what language should be the base data loaded
        /// </summary>
        public string Language { get; set; }
}
}
