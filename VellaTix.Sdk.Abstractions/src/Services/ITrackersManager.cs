/*
 * Player tracking hooks: tracker initialization, player lifecycle and button events, and setters
 * for metadata, orientation, fullscreen, subtitles and rendition.
 */
using VellaTix.Sdk.Abstractions.Definitions;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ITrackersManager
	{
		void InitializeTrackers();

		void HandlePlayerInitialized(object trackSelector = null);

		void HandlePlayerReleased();

		void HandleRestartPressed();

		void HandleSeekToLivePressed();

		/// <summary>
		/// Player is write-only and typed as object, so implementations must cast it to the player
		/// type they expect.
		/// </summary>
		object Player { set; }

		void OnOrientationChange(PageOrientation orientation);

		void SetMetadata(TrackingMetadata trackingMetadata);

		void SetIsFullscreen(bool isFullscreen);

		void SetSubtitles(bool isSubtitlesOn);

		void SetRendition(string rendition);
	}
}
