/*
 * Holds everything a banner tile shows or links to: codenames for category, page, CMS and product,
 * image URLs and size, texts, button settings, a template name, an optional age rating and timing
 * data. Content nests one IBannerContentModel. ProgressSeconds is stored apart from Start and
 * Stop, so nothing here ties them together.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IBannerTileModel : IBaseTileModel
    {
        int? AgeRating { get; set; }
        string AssetDateDescription { get; set; }
        string ChannelName { get; set; }
        IBannerContentModel Content { get; set; }
        string CategoryCodename { get; set; }
        string PageCodename { get; set; }
        string CmsCodename { get; set; }
        string ProductCodename { get; set; }
        string Genre { get; set; }
        string ImageUrl { get; set; }
        string OriginalImageUrl { get; set; }
        string TitleLogoImageUrl { get; set; }
        string LinkUrl { get; set; }
        string Name { get; set; }
        bool ShowHeader { get; set; }
        string Title { get; set; }
        string Text { get; set; }
        bool IsGradientVisible { get; set; }
        bool IsButtonEnabled { get; set; }
        string ButtonText { get; set; }
        string ButtonUrl { get; set; }
        string Template { get; set; }
        double ImageWidth { get; set; }
        double ImageHeight { get; set; }
        string TimeDescription { get; set; }
        double ProgressSeconds { get; set; }
        /// <summary>
        /// Nullable here, unlike the non-null Start and Stop of ITileTiming, so a banner may have
        /// no time window; this interface does not inherit ITileTiming.
        /// </summary>
        DateTimeOffset? Start { get; set; }
        DateTimeOffset? Stop { get; set; }
    }
}
