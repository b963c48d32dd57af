/*
 * Contract for the subtitles side of the track managers: PlayerTrackManager passes it the player's
 * subtitle names, the matching media tracks and the asset, routes selections to it, and writes
 * SubtitlesPreferences from a chosen row of Tracks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.TracksManagers
{
    public interface ISubtitlesManager
    {
        ObservableCollection<TrackModel> Tracks { get; }

        SubtitlesPreferences SubtitlesPreferences { get; }

        void OnTracksLoaded(IEnumerable<string> subtitlesNames, IList<MediaTrackResult> mediaTracks, AssetLiveData playAssetModel);

        void SetDefaultSubtitles(Dictionary<string, object> additionalInfo);

        void SelectSubtitles(TrackModel trackModel);

        void SelectSubtitles(string languageCode, MediaTrackSubtype? subType);
    }
}
