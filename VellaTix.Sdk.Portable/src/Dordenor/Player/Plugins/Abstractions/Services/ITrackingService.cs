using System.Collections.Generic;
using Dordenor.Player.Plugins.Abstractions.Data;

namespace Dordenor.Player.Plugins.Abstractions.Services
{
    /// <summary>
    /// One playback analytics tracker (registered keyed by <see cref="TrackerType"/>); the trackers manager
    /// forwards every player event to each of them. Player is the platform player object.
    /// </summary>
    public interface ITrackingService
    {
        object Player { set; }

        void Init(List<ITrackerConfiguration> configurations);

        void HandlePlayerInitialized(object trackSelector = null);

        void HandlePlayerReleased();

        void HandleRestartPressed();

        void HandleSeekToLivePressed();

        void SetIsFullscreen(bool isFullscreen);

        void SetMetadata(VellaTix.Sdk.Abstractions.Definitions.TrackingMetadata trackingMetadata);

        void SetSubtitles(bool isSubtitlesOn);

        void SetRendition(string rendition);
    }
}
