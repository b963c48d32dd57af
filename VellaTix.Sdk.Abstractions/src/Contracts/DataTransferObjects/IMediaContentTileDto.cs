/*
 * Descriptive and playback metadata shared by media tiles: titles and descriptions, age rating,
 * purchase options, track lists, accessibility flags and SEO fields.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IMediaContentTileDto
    {
        string Title { get; set; }

        string OrginalTitle { get; set; }

        string Description { get; set; }

        string ShortDescription { get; set; }

        string TinyDescription { get; set; }

        /// <summary>
        /// Nullable, so an unrated item (null) stays distinct from a rating of 0.
        /// </summary>
        int? AgeRating { get; set; }

        bool IsAdultContent { get; set; }

        /// <summary>
        /// Lists here are get-only, so implementers own the instances and callers change only their
        /// contents.
        /// </summary>
        IList<TilePurchaseOption> PurchaseOptions { get; }

        bool CanBuyInSvod { get; set; }

        IList<TileMediaTrackDto> AvailableSubtitles { get; }

        IList<TileMediaTrackDto> AvailableAudioTracks { get; }

        bool VisibleOnlyIfBought { get; set; }

        TilePlayCounts PlayCounts { get; set; }

        bool HasPlayableStream { get; set; }

        bool HasAudioDescription { get; set; }

        bool HasSignLanguage { get; set; }

        bool HasSubtitles { get; set; }

        string SeoKeywords { get; set; }

        string SeoDescription { get; set; }

        string SeoTitle { get; set; }

        string RobotTags { get; set; }

        DisabledPlayerFeatures DisabledPlayerFeatures { get; set; }
    }
}
