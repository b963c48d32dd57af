/*
 * Tile cover data: image and poster URLs, sizes as doubles, and an ImageRole.
 */
using Dordenor.Modules.Mobile.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileCoverImageData
    {
        /// <summary>
        /// ICoverImageSizeModel declares the same property, so one double property can implement
        /// both interfaces.
        /// </summary>
        public double CoverImageHeight { get; set; }
        public string CoverImageUrl { get; set; }
        public string OriginalPosterUrl { get; set; }
        public string CoverPosterUrl { get; set; }
        public double CoverPosterHeight { get; set; }
        public double CoverPosterWidth { get; set; }
        public ImageRole ImageRole { get; set; }
    }
}
