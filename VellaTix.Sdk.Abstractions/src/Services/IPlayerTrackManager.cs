/*
 * Manages audio, subtitle and quality tracks for a PlayerModel. It initializes and destroys the
 * track managers, takes loaded track names and qualities, selects tracks, and updates audio or
 * subtitle preferences by track index asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Models;
using MediaTrackResult = Dordenor.Video.Contracts.Messages.MediaTrackResult;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerTrackManager
    {
        /// <summary>
        /// TracksLoaded publishes bool values, and MediaTracks is a settable list.
        /// </summary>
        IObservable<bool> TracksLoaded { get; }

        IList<MediaTrackResult> MediaTracks { get; set; }

        void DestroyTrackManagers();
        void InitializeTrackManagers(PlayerModel playerModel);

        void OnTracksLoaded(IEnumerable<string> subtitlesNames, IEnumerable<string> audioNames);
        void OnQualitiesLoaded(IEnumerable<QualityModel> qualities);

        void SelectAudio(TrackModel trackModel);
        void SelectQuality(TrackModel trackModel);
        void SelectSubtitles(TrackModel trackModel);

        Task UpdateAudioPreferencesAsync(int trackIndex);
        Task UpdateSubtitlesPreferencesAsync(int trackIndex);
    }
}
