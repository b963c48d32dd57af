/*
 * Adds can-play, watched and play-section flags to permissions, recording status, progress and
 * timing.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileWatchingStatus : ITilePermissions, ITileFreeAccessMode, IRecordingStatusModel, ITileProgress, ITileTiming, IAssetType
    {
        bool CanPlay { get; set; }
        bool IsWatched { get; set; }
        bool IsPlaySectionVisible { get; set; }
    }
}
