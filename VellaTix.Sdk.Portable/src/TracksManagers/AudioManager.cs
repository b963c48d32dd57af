/*
 * Builds the list of selectable audio tracks from the player's media tracks and keeps it in step
 * with the player and the stored audio preferences. OnTracksLoaded rebuilds Tracks from the
 * audio-type media tracks and, if a preferred language is stored, reapplies it through
 * SelectAudio. Each selection is pushed to playerLogic, and the chosen language and subtype are
 * written back into AudioPreferences, so the next load picks the same kind of track.
 * SetDefaultAudio replaces those preferences and must run before OnTracksLoaded for them to affect
 * that load's selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.TracksManagers
{
    public class AudioManager : TracksManager, IAudioManager
    {
        private readonly IAudioTrackDescriptionService audioTrackDescriptionService;
        private readonly IUserAudioManager userAudioManager;

        /// <summary>
        /// Starts as an empty instance so OnTracksLoaded can read it before SetDefaultAudio has
        /// run. SetDefaultAudio replaces it, and UpdatePlayerData changes it in place.
        /// </summary>
        public AudioPreferences AudioPreferences { get; private set; } = new AudioPreferences();

        public AudioManager(
            IPlayerLogic playerLogic,
            IStringsService stringsService,
            IAudioTrackDescriptionService audioTrackDescriptionService,
            IUserAudioManager userAudioManager)
            : base(playerLogic, stringsService)
        {
            this.audioTrackDescriptionService = audioTrackDescriptionService;
            this.userAudioManager = userAudioManager;
        }

        /// <summary>
        /// Does nothing here; being virtual, subclasses can override it.
        /// </summary>
        public virtual void CorrectTrackSelections(TrackSettingsModel subtitleSettings, TrackSettingsModel qualitySettings)
        {

        }

        public virtual void OnTracksLoaded(IEnumerable<string> audioNames, IList<MediaTrackResult> mediaTracks, AssetLiveData playAssetModel)
        {
            AddAudioToTracksCollection(audioNames, mediaTracks, playAssetModel);
            // With no stored language, the selection carried in from AddAudioToTracksCollection
            // stays as it is.
            if (!string.IsNullOrWhiteSpace(AudioPreferences.DefaultLanguageCode))
            {
                SelectAudio(AudioPreferences.DefaultLanguageCode, AudioPreferences.DefaultSubType);
            }
        }

        public void SetDefaultAudio(Dictionary<string, object> additionalInfo)
        {
            AudioPreferences = userAudioManager.GetAudioPreferences(additionalInfo);
        }

        public virtual void SelectAudio(TrackModel trackModel)
        {
            SelectTrack(trackModel);
            UpdatePlayerData();
        }

        public virtual void SelectAudio(string languageCode, MediaTrackSubtype? subType)
        {
            // With no track list or no language code, the current selection and player stay
            // unchanged.
            if (Tracks == null || string.IsNullOrEmpty(languageCode))
            {
                return;
            }

            // Falls back in three steps: language plus subtype, then language alone, then the
            // first language track of any kind. For example, asking for a code that no track has
            // still selects the first track. A null subType only matches tracks whose SubType is
            // also null in the first step.
            LanguageTrackModel track = Tracks.OfType<LanguageTrackModel>().FirstOrDefault(t => (t.LanguageCode == languageCode) && t.SubType == subType);
            track = track ?? Tracks.OfType<LanguageTrackModel>().FirstOrDefault(t => t.LanguageCode == languageCode);
            track = track ?? Tracks.OfType<LanguageTrackModel>().FirstOrDefault();

            if (track != default(LanguageTrackModel))
            {
                SelectTrack(track);
                UpdatePlayerData();
            }
        }

        private void UpdatePlayerData()
        {
            // Reads the selection back from Tracks instead of taking a parameter, so both
            // SelectAudio overloads share this path. It returns early if nothing is selected or
            // the selected track is not a LanguageTrackModel.
            LanguageTrackModel audioTrack = Tracks?.FirstOrDefault(t => t.IsSelected) as LanguageTrackModel;
            if (audioTrack == null)
            {
                return;
            }

            // On iOS the player is told the track's original name; on other platforms it gets the
            // base class's selectedTrackIndex.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                playerLogic.SelectAudioTrack(audioTrack.OriginalName);
            }
            else
            {
                playerLogic.SelectAudioTrack(selectedTrackIndex);
            }

            // Stores the choice so the next OnTracksLoaded reselects the same language and
            // subtype.
            AudioPreferences.DefaultLanguageCode = audioTrack.LanguageCode;
            AudioPreferences.DefaultSubType = audioTrack.SubType;
        }

        private void AddAudioToTracksCollection(IEnumerable<string> audioNames, IList<MediaTrackResult> mediaTracks, AssetLiveData assetDetails)
        {
            // Cleared first, so a count mismatch below leaves an empty list rather than tracks
            // from an earlier asset.
            Tracks.Clear();
            var mediaAudioTracks = mediaTracks.Where(t => t.Type == MediaTrackType.Audio).ToList();

            // Only the count of audioNames is compared. When it differs from the number of audio
            // media tracks, Tracks stays empty and later SelectAudio calls find nothing.
            if (audioNames.Count() != mediaAudioTracks.Count)
            {
                return;
            }

            for (int i = 0; i < mediaAudioTracks.Count; i++)
            {
                MediaTrackResult track = mediaAudioTracks[i];
                // Tracks with a blank description or IsVisible false are skipped, but Index keeps
                // the position i among all audio tracks. For example, with tracks A, hidden B and
                // C, the Indexes are 0 and 2.
                string description = audioTrackDescriptionService.GetTrackDescription(track.Language, track.SubType, track.Name, track.DisplayName);

                if (!string.IsNullOrWhiteSpace(description) && track.IsVisible)
                {
                    Tracks.Add(new LanguageTrackModel
                    {
                        Index = i,
                        Name = description,
                        TrackType = TrackType.Audio,
                        IsSelected = selectedTrackIndex == i,
                        Url = track.Url,
                        LanguageCode = track.Language,
                        OriginalName = track.Name,
                        SubType = track.SubType
                    });
                }
            }
        }
    }
}
