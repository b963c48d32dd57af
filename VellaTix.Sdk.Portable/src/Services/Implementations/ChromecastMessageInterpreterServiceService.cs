/*
 * Reads JSON messages from a Chromecast receiver and turns their "args" object into either a
 * playback status snapshot or a list of audio and subtitle tracks. Both public methods first call
 * GetArgsFromMessage and return null when the message has no "args" object. Track names are
 * replaced with descriptions from the audio and subtitle description services. The subtitle list
 * also gets a leading "off" entry, so that some subtitle choice is always selected whenever tracks
 * exist. The description services and the strings service are passed in through the constructor
 * and used only while building track lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models.Chromecast;
using VellaTix.Sdk.Portable.Services;
using Newtonsoft.Json.Linq;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ChromecastMessageInterpreterServiceService : IChromecastMessageInterpreterService
    {
        private readonly IAudioTrackDescriptionService audioTrackDescriptionService;
        private readonly ISubtitleTrackDescriptionService subtitleTrackDescriptionService;
        private readonly IStringsService stringsService;

        public ChromecastMessageInterpreterServiceService(IAudioTrackDescriptionService audioTrackDescriptionService,
            ISubtitleTrackDescriptionService subtitleTrackDescriptionService,
            IStringsService stringsService)
        {
            this.audioTrackDescriptionService = audioTrackDescriptionService;
            this.subtitleTrackDescriptionService = subtitleTrackDescriptionService;
            this.stringsService = stringsService;
        }

        /// <summary>
        /// The result's IsStatusChanged is true when the state derived from the message differs
        /// from currentCastPlayerState, which the caller supplies.
        /// </summary>
        public CurrentCastingStatus GetCurrentMessageStatus(string message, CastPlayerState currentCastPlayerState)
        {
            if (GetArgsFromMessage(message, out JObject args))
                return null;

            // Each Get* call fills an out value taken from args, while GetTileId reads the tile id
            // from args.
            args.GetBooleanValue("isPaused", out var isPaused);
            args.GetBooleanValue("isSeeking", out var isSeeking);
            args.GetDoubleValue("currentTimeshiftSeconds", out var currentTimeshift);
            args.GetDoubleValue("currentTime", out var currentTime);
            args.GetDoubleValue("duration", out var duration);
            args.GetStringValue("reasonOfStatusChange", out var reasonOfStatusChange);
            args.GetStringValue("codename", out var codename);
            args.GetTileId(out var tileId);

            // Seeking takes precedence over paused: with isSeeking and isPaused both true, the
            // state is Seeking; with both false, it is Playing.
            var newStatus = isSeeking ? CastPlayerState.Seeking :
                isPaused ? CastPlayerState.Paused : CastPlayerState.Playing;

            var statusChanged = newStatus != currentCastPlayerState;

            // Both flags are case-insensitive substring matches on the reason text, and a missing
            // reason gives false.
            var isEnded = reasonOfStatusChange?.Contains("ended", StringComparison.InvariantCultureIgnoreCase) ?? false;
            var isResponseToReHello = reasonOfStatusChange?.Contains("response to rehelloreceiver", StringComparison.InvariantCultureIgnoreCase) ?? false;

            return new CurrentCastingStatus
            {
                DurationInSec = duration,
                IsStatusChanged = statusChanged,
                CurrentStatus = newStatus,
                IsEnded = isEnded,
                IsResponseToReHello = isResponseToReHello,
                CurrentTimeInSec = currentTime,
                CurrentMediaCodename = codename,
                TileId = tileId
            };
        }

        public ChromecastAllTrack GetTracks(string message)
        {
            if (GetArgsFromMessage(message, out JObject args))
                return null;

            args.GetLanguageTracks("audioTracks", out var audioTracks);
            args.GetLanguageTracks("textTracks", out var subtitleTracks);

            var translatedAudioTracks = TranslateAudioName(audioTracks);
            var translatedSubtitleTracks = TranslateSubtitlesName(subtitleTracks);

            // The "off" entry uses Index -1 and is added only when at least one subtitle track
            // exists. An empty list therefore stays empty.
            if (translatedSubtitleTracks.Any())
            {
                translatedSubtitleTracks.Insert(0, new LanguageTrackModel
                {
                    Name = this.stringsService.Format("sdk.subtitleOff"),
                    Index = -1
                });
            }

            // If no translated audio track is marked selected, or all were dropped for lacking a
            // description, this falls back to the first raw audio track, which may not appear in
            // the returned AudioTrack list.
            var selectedAudioTrack = translatedAudioTracks.FirstOrDefault(x => x.IsSelected)
                ?? audioTracks?.FirstOrDefault();
            // With no selected subtitle, the first entry is used. That is the "off" entry, which
            // is then marked selected below.
            var selectedSubtitleTrack = translatedSubtitleTracks.FirstOrDefault(x => x.IsSelected)
                ?? translatedSubtitleTracks?.FirstOrDefault();

            if (selectedSubtitleTrack != null)
            {
                selectedSubtitleTrack.IsSelected = true;
            }

            return new ChromecastAllTrack
            {
                AudioTrack = translatedAudioTracks,
                SubtitlesTrack = translatedSubtitleTracks,
                SelectedAudioTrack = selectedAudioTrack,
                SelectedSubtitleTrack = selectedSubtitleTrack
            };
        }

        /// <summary>
        /// Keeps every track and overwrites each one's Name in place, even when the description is
        /// empty.
        /// </summary>
        private List<LanguageTrackModel> TranslateSubtitlesName(List<LanguageTrackModel> textTracks)
        {
            var list = new List<LanguageTrackModel>();

            foreach (LanguageTrackModel item in textTracks)
            {
                string trackDescription = subtitleTrackDescriptionService.GetTrackDescription(item.LanguageCode);
                item.Name = trackDescription;
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Overwrites Name in place and keeps only tracks whose description is non-empty, so the
        /// returned list can be shorter than the input.
        /// </summary>
        private List<LanguageTrackModel> TranslateAudioName(List<LanguageTrackModel> audioTracks)
        {
            var list = new List<LanguageTrackModel>();

            foreach (LanguageTrackModel item in audioTracks)
            {
                string trackDescription = audioTrackDescriptionService.GetTrackDescription(item.LanguageCode, item.SubType, null, null);
                if (!string.IsNullOrEmpty(trackDescription))
                {
                    item.Name = trackDescription;
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns true when the message has no "args" JSON object, meaning the caller should stop.
        /// On false, jObject holds the args. JObject.Parse throws for text that is not a JSON
        /// object, and that exception reaches the caller.
        /// </summary>
        private static bool GetArgsFromMessage(string message, out JObject jObject)
        {
            JObject.Parse(message)
                .TryGetValue("args", out var token);

            if (!(token is JObject obj))
            {
                jObject = null;

                return true;
            }

            jObject = obj;

            return false;
        }
    }
}
