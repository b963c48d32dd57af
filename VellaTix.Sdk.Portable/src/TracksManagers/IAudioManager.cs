/*
 * Contract for the audio track manager. It holds the selectable tracks and the audio preferences,
 * takes the track names and media tracks once they are loaded for the asset being played, and
 * selects audio either by a track model or by language code with an optional subtype.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.TracksManagers
{
    public interface IAudioManager
    {
        ObservableCollection<TrackModel> Tracks { get; }

        AudioPreferences AudioPreferences { get; }

        void CorrectTrackSelections(TrackSettingsModel subtitleSettings, TrackSettingsModel qualitySettings);

        void OnTracksLoaded(IEnumerable<string> audioNames, IList<MediaTrackResult> mediaTracks, AssetLiveData playAssetModel);

        void SetDefaultAudio(Dictionary<string, object> additionalInfo);

        void SelectAudio(TrackModel trackModel);

        void SelectAudio(string languageCode, MediaTrackSubtype? subType);
    }
}
