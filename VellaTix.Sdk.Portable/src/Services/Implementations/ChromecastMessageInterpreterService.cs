/*
 * Turns JSON messages from a Chromecast receiver into SDK models. Both public methods first
 * extract the "args" object and return null when it is absent or not an object.
 * GetCurrentMessageStatus reads playback fields and derives the player state and the ended and
 * rehello flags. GetTracks reads audio and text tracks, renames them with localized descriptions
 * from the track description services, adds a subtitles-off entry and picks the selected tracks.
 */
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models.Chromecast;
using Newtonsoft.Json.Linq;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ChromecastMessageInterpreterService : IChromecastMessageInterpreterService
    {
        private readonly IAudioTrackDescriptionService audioTrackDescriptionService;
        private readonly ISubtitleTrackDescriptionService subtitleTrackDescriptionService;
        private readonly IStringsService stringsService;

        public ChromecastMessageInterpreterService(
            IAudioTrackDescriptionService audioTrackDescriptionService,
            ISubtitleTrackDescriptionService subtitleTrackDescriptionService,
            IStringsService stringsService)
        {
            this.audioTrackDescriptionService = audioTrackDescriptionService;
            this.subtitleTrackDescriptionService = subtitleTrackDescriptionService;
            this.stringsService = stringsService;
        }

        public CurrentCastingStatus GetCurrentMessageStatus(string message, CastPlayerState currentCastPlayerState)
        {
            if (GetArgsFromMessage(message, out var args))
            {
                return null;
            }

            args.GetBooleanValue("isPaused", out var isPaused);
            args.GetBooleanValue("isSeeking", out var isSeeking);
            args.GetDoubleValue("currentTimeshiftSeconds", out var currentTimeshiftSeconds);
            args.GetDoubleValue("currentTime", out var currentTime);
            args.GetDoubleValue("duration", out var duration);
            args.GetStringValue("reasonOfStatusChange", out var reasonOfStatusChange);
            args.GetStringValue("codename", out var mediaCodename);
            args.GetObjectData<PingResponseAdditionalData>("capExt", out var capExt);
            args.GetBooleanValue("isAdPlaying", out var isAdPlaying);

            args.GetTileId(out var tileId);

            // State precedence is Seeking, then Paused, then Playing. The change flag compares the
            // derived state with the caller's current state; for example, paused=true and
            // seeking=false against Playing gives Paused with IsStatusChanged true.
            var isCastPlayerStateUpdated = (isSeeking ? CastPlayerState.Seeking : isPaused ? CastPlayerState.Paused : CastPlayerState.Playing) != currentCastPlayerState;
            // Both flags use case-insensitive substring matches, so any reason containing "ended"
            // sets IsEnded. A null reason gives false for both.
            var isEnded = reasonOfStatusChange?.Contains("ended", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
            var isResponseToReHello = reasonOfStatusChange?.Contains("response to rehelloreceiver", System.StringComparison.InvariantCultureIgnoreCase) ?? false;

            return new CurrentCastingStatus
            {
                DurationInSec = duration,
                IsStatusChanged = isCastPlayerStateUpdated,
                CurrentStatus = isSeeking ? CastPlayerState.Seeking : isPaused ? CastPlayerState.Paused : CastPlayerState.Playing,
                IsEnded = isEnded,
                IsResponseToReHello = isResponseToReHello,
                CurrentTimeInSec = currentTime,
                CurrentMediaCodename = mediaCodename,
                TileId = tileId,
                CapExt = capExt,
                IsAdPlaying = isAdPlaying,
            };
        }

        public ChromecastAllTrack GetTracks(string message)
        {
            if (GetArgsFromMessage(message, out var args))
            {
                return null;
            }

            args.GetLanguageTracks("audioTracks", out var audioTracks);

            args.GetLanguageTracks("textTracks", out var textTracks);

            // Translation overwrites names on the parsed track objects in place. Audio tracks
            // whose description comes back empty are dropped, while every subtitle track is kept.
            var translatedAudioTracks = TranslateAudioName(audioTracks);

            var translatedSubtitlesTracks = TranslateSubtitlesName(textTracks);

            // The off entry is added only when at least one subtitle track exists. It goes first,
            // with Index -1 and a localized name.
            if (translatedSubtitlesTracks.Any())
            {
                translatedSubtitlesTracks.Insert(0, new LanguageTrackModel
                {
                    Name = this.stringsService.Format("sdk.subtitleOff"),
                    Index = -1,
                });
            }

            // When no translated track is flagged selected, this falls back to the first track of
            // the untranslated audio list.
            var selectedAudioTrack =
                translatedAudioTracks
                    .FirstOrDefault(x => x.IsSelected) ??
                    audioTracks?.FirstOrDefault();

            // With no flagged subtitle, the fallback is the first entry, which is the off entry
            // whenever subtitles exist. That entry is then marked selected so the list and
            // SelectedSubtitleTrack agree. An empty list leaves the selection null.
            var selectedSubtitleTrack =
                translatedSubtitlesTracks.FirstOrDefault(x => x.IsSelected) ??
                    translatedSubtitlesTracks?.FirstOrDefault();

            if (selectedSubtitleTrack != null)
            {
                selectedSubtitleTrack.IsSelected = true;
            }

            return new ChromecastAllTrack
            {
                AudioTrack = translatedAudioTracks,
                SubtitlesTrack = translatedSubtitlesTracks,
                SelectedAudioTrack = selectedAudioTrack,
                SelectedSubtitleTrack = selectedSubtitleTrack,
            };
        }

        private List<LanguageTrackModel> TranslateSubtitlesName(List<LanguageTrackModel> textTracks)
        {
            var translatedSubtitles = new List<LanguageTrackModel>();

            foreach (var textTrack in textTracks)
            {
                // Only the language code is passed to the subtitle describer, so the receiver's
                // own track name is replaced entirely.
                var translatedName = this.subtitleTrackDescriptionService.GetTrackDescription(new MediaTrackResult
                {
                    Language = textTrack.LanguageCode,
                });

                textTrack.Name = translatedName;

                translatedSubtitles.Add(textTrack);
            }

            return translatedSubtitles;
        }

        private List<LanguageTrackModel> TranslateAudioName(List<LanguageTrackModel> audioTracks)
        {
            var translatedAudio = new List<LanguageTrackModel>();

            foreach (var audioTrack in audioTracks)
            {
                var translatedName = this.audioTrackDescriptionService.GetTrackDescription(audioTrack.LanguageCode, audioTrack.SubType, audioTrack.Name);

                if (string.IsNullOrEmpty(translatedName))
                {
                    continue;
                }

                audioTrack.Name = translatedName;

                translatedAudio.Add(audioTrack);
            }

            return translatedAudio;
        }

        /// <summary>
        /// Returns true on failure, the reverse of the usual Try pattern, which is why callers
        /// return null when it is true. JObject.Parse throws on text that is not a JSON object, so
        /// malformed messages surface as exceptions rather than null.
        /// </summary>
        private static bool GetArgsFromMessage(string message, out JObject jObject)
        {
            JObject.Parse(message).TryGetValue("args", out var args);

            if (args is not JObject args1)
            {
                jObject = null;
                return true;
            }

            jObject = args1;
            return false;
        }
    }
}
