using System;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Models
{
    /// <summary>
    /// A banner tile: the slot banner the banner data services and the main page (SVOD products) build;
    /// ContentId/ContentCodename name the tile the banner points to, when it points to one.
    /// Its setters notify through the PropertyChanged weaving every part gets (Directory.Build.props).
    /// </summary>
    public class BannerTileModel : BaseTileModel, IBannerTileModel
    {
        public int? AgeRating { get; set; }
        public string AssetDateDescription { get; set; }
        public string ChannelName { get; set; }
        public IBannerContentModel Content { get; set; }
        public string CategoryCodename { get; set; }
        public string PageCodename { get; set; }
        public string CmsCodename { get; set; }
        public string ProductCodename { get; set; }
        public string Genre { get; set; }
        public string ImageUrl { get; set; }
        public string OriginalImageUrl { get; set; }
        public string TitleLogoImageUrl { get; set; }
        public string LinkUrl { get; set; }
        public string Name { get; set; }
        public bool ShowHeader { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public bool IsGradientVisible { get; set; }
        public bool IsButtonEnabled { get; set; }
        public string ButtonText { get; set; }
        public string ButtonUrl { get; set; }
        public string Template { get; set; }
        public double ImageWidth { get; set; }
        public double ImageHeight { get; set; }
        public string TimeDescription { get; set; }
        public double ProgressSeconds { get; set; }
        public DateTimeOffset? Start { get; set; }
        public DateTimeOffset? Stop { get; set; }
        public string ContentId { get; set; }
        public string ContentCodename { get; set; }
    }
}
