/*
 * Keeps the track lists of the stream that is playing. InitializeTrackManagers must run first so
 * that OnTracksLoaded can pass the asset on, and DestroyTrackManagers resets the model, the
 * qualities and MediaTracks. When the player reports its languages, the audio and subtitles
 * managers each get the acquire answer's tracks of their kind or, if there are none, tracks built
 * from the names; TracksLoaded then emits. Qualities hold an automatic row with index -1 followed
 * by the player's heights, and SelectQuality maps that index back to the player. The preference
 * updates copy a chosen row's language and subtype into the managers' preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.TracksManagers
{
    /// <summary>
    /// The tracks of the stream playing in the scope: audio and subtitles (kept by the audio and
    /// subtitles managers, described by the acquire answer's media tracks or, without them, by the
    /// languages the player reports) and the video qualities (automatic first).
    /// </summary>
    public class PlayerTrackManager : IPlayerTrackManager
    {
        private readonly IAudioManager audioManager;
        private readonly ISubtitlesManager subtitlesManager;
        private readonly IPlayerLogic playerLogic;
        private readonly IStringsService stringsService;
        /// <summary>
        /// Emits true once both managers have their tracks; a Subject keeps no value, so only
        /// subscribers present at that moment see it.
        /// </summary>
        private readonly Subject<bool> tracksLoaded = new Subject<bool>();
        private PlayerModel playerModel;

        public PlayerTrackManager(IAudioManager audioManager, ISubtitlesManager subtitlesManager, IPlayerLogic playerLogic, IStringsService stringsService)
        {
            this.audioManager = audioManager;
            this.subtitlesManager = subtitlesManager;
            this.playerLogic = playerLogic;
            this.stringsService = stringsService;
        }

        public IObservable<bool> TracksLoaded => tracksLoaded;

        /// <summary>
        /// Can be replaced from outside, even with null, which TracksOf treats as an empty list.
        /// </summary>
        public IList<MediaTrackResult> MediaTracks { get; set; } = new List<MediaTrackResult>();

        /// <summary>The qualities to choose from: automatic, then the player's by height.</summary>
        public IList<TrackModel> Qualities { get; } = new List<TrackModel>();

        public void DestroyTrackManagers()
        {
            playerModel = null;
            Qualities.Clear();
            MediaTracks = new List<MediaTrackResult>();
        }

        public void InitializeTrackManagers(PlayerModel playerModel) => this.playerModel = playerModel;

        public void OnTracksLoaded(IEnumerable<string> subtitlesNames, IEnumerable<string> audioNames)
        {
            // playerModel is null before InitializeTrackManagers and after DestroyTrackManagers,
            // so in those cases both managers get a null asset.
            var asset = playerModel?.AssetDetails;
            audioManager.OnTracksLoaded(audioNames, TracksOf(MediaTrackType.Audio, audioNames), asset);
            subtitlesManager.OnTracksLoaded(subtitlesNames, TracksOf(MediaTrackType.Text, subtitlesNames), asset);
            // Raised only after both managers have loaded, so subscribers see complete track
            // lists.
            tracksLoaded.OnNext(true);
        }

        /// <summary>
        /// The acquire answer's tracks of the kind; when it describes none, the player's tracks by
        /// their language.
        /// </summary>
        private IList<MediaTrackResult> TracksOf(MediaTrackType type, IEnumerable<string> names)
        {
            // Example: MediaTracks holding two Audio entries and no Text entry gives the audio
            // manager those two, while the subtitles manager gets one generated track per name.
            var described = (MediaTracks ?? new List<MediaTrackResult>()).Where(t => t.Type == type).ToList();
            if (described.Count > 0)
            {
                return described;
            }

            // Generated tracks use the name as both Name and Language and its position as Index,
            // so the names en and de give Index 0 and 1.
            return names.Select((name, i) => new MediaTrackResult { Type = type, Index = i, Name = name, Language = name }).ToList();
        }

        public void OnQualitiesLoaded(IEnumerable<QualityModel> qualities)
        {
            Qualities.Clear();
            // The automatic row takes index -1 so that SelectQuality can tell it apart from the
            // player's indexes, which start at 0; it starts out selected.
            Qualities.Add(new LanguageTrackModel { Index = -1, Name = stringsService.Format("sdk.autoLanguage"), IsSelected = true });
            foreach (var quality in qualities)
            {
                // A height of 720 gives the label 720p, and Index is the player's own quality
                // index, which SelectQuality passes back.
                Qualities.Add(new LanguageTrackModel { Index = quality.Index, Name = quality.Height + "p" });
            }
        }

        public void SelectAudio(TrackModel trackModel) => audioManager.SelectAudio(trackModel);

        public void SelectSubtitles(TrackModel trackModel) => subtitlesManager.SelectSubtitles(trackModel);

        public void SelectQuality(TrackModel trackModel)
        {
            // Ignores null, objects that are not LanguageTrackModel and rows that are not in the
            // current list, such as rows from before the last OnQualitiesLoaded.
            if (!(trackModel is LanguageTrackModel quality) || !Qualities.Contains(trackModel))
            {
                return;
            }

            foreach (var track in Qualities)
            {
                // Marks exactly the tapped row by reference and clears every other row.
                track.IsSelected = ReferenceEquals(track, trackModel);
            }

            if (quality.Index < 0)
            {
                playerLogic.SelectAutomaticQuality();
            }
            else
            {
                playerLogic.SelectQuality(quality.Index);
            }
        }

        public Task UpdateAudioPreferencesAsync(int trackIndex)
        {
            // Out-of-range indexes and rows that are not LanguageTrackModel leave the preferences
            // unchanged; the work is synchronous and the returned task is already complete.
            if (trackIndex >= 0 && trackIndex < audioManager.Tracks.Count && audioManager.Tracks[trackIndex] is LanguageTrackModel track)
            {
                audioManager.AudioPreferences.DefaultLanguageCode = track.LanguageCode;
                audioManager.AudioPreferences.DefaultSubType = track.SubType;
            }

            return Task.CompletedTask;
        }

        public Task UpdateSubtitlesPreferencesAsync(int trackIndex)
        {
            if (trackIndex >= 0 && trackIndex < subtitlesManager.Tracks.Count && subtitlesManager.Tracks[trackIndex] is LanguageTrackModel track)
            {
                // An off row turns default subtitles off but still records its language and
                // subtype.
                subtitlesManager.SubtitlesPreferences.AreDefaultSubtitlesEnabled = !track.IsTrackForOff;
                subtitlesManager.SubtitlesPreferences.DefaultLanguageCode = track.LanguageCode;
                subtitlesManager.SubtitlesPreferences.DefaultSubType = track.SubType;
            }

            return Task.CompletedTask;
        }
    }
}
