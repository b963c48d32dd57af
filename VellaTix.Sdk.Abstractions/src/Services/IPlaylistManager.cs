/*
 * Set up from PlaybackData, it exposes a default and a current playback item as
 * MediaFileResultDto. It also publishes items that are ready to play and reports whether
 * VOD-to-live is enabled.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Data;
using System;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlaylistManager
    {
        bool IsVodToLiveEnabled { get; }
        void SetupManager(PlaybackData playbackData);
        MediaFileResultDto DefaultPlaybackItem { get; }
        MediaFileResultDto GetCurrentPlaybackItem();
        IObservable<MediaFileResultDto> OnItemReadyToPlay { get; }

    }
}
