/*
 * Adds play-button state on top of watching status, permissions, recording, progress, timing, type
 * and channel data: a play-clicked flag, age rating, adult flag, read-only navigation parameter
 * and button type.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITilePlayModel : ITileWatchingStatus, ITilePermissions, ITileFreeAccessMode, IRecordingStatusModel, ITileProgress, ITileTiming, IAssetType, IBaseChannelData
    {
        bool IsPlayClicked { get; set; }
        int? AgeRating { get; set; }
        bool IsAdultContent { get; set; }
        BelberelNavigationModel AssetNavigationParameter { get; }
        PlayButtonType PlayButtonType { get; set; }
    }
}
