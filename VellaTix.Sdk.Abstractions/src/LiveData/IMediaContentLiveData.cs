/*
 * Media content state for live data: titles, a short description, an optional age rating, and
 * flags for adult content, purchase, playability and accessibility.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    public interface IMediaContentLiveData
    {
        string Title { get; set; }
        string OrginalTitle { get; set; }
        string TinyDescription { get; set; }
        /// <summary>
        /// Nullable, so an item can carry no rating value at all.
        /// </summary>
        int? AgeRating { get; set; }
        bool IsAdultContent { get; set; }
        bool CanBuyInSvod { get; set; }
        bool VisibleOnlyIfBought { get; set; }
        bool HasPlayableStream { get; set; }
        bool HasAudioDescription { get; set; }
        bool HasSignLanguage { get; set; }
        bool HasSubtitles { get; set; }
        DisabledPlayerFeatures DisabledPlayerFeatures { get; set; }
    }
}
