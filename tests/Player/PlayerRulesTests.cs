/*
 * Unit tests that build the player's portable pieces directly, without a host, using Fake-made
 * collaborators: an AutoMapper profile that picks a stream from an acquire answer, the track
 * managers wired to a fake player logic that records its calls, the timeshift manager, the
 * binge-watching countdown and a player event's cancel keys. Each test constructs its own objects,
 * so nothing is shared between tests. Tracks() returns the track manager together with its audio
 * and subtitle managers and a call log. Tests can then check both the lists users see and the
 * calls that reach the player logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belberel.Sdk.Portable.Mappers;
using Dordenor.Video.Contracts.Messages;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.TracksManagers;
using Xunit;
using SdkDrmSystemType = VellaTix.Sdk.Abstractions.Contracts.Messages.DrmSystemType;
using SdkFormatType = VellaTix.Sdk.Abstractions.Contracts.Messages.MediaFileFormatType;

namespace Tests.Player
{
    /// <summary>
    /// The rules the player's jobs rest on: which stream of the acquire answer is played, how the
    /// tracks are named and chosen, and when the next asset may start.
    /// </summary>
    public class PlayerRulesTests
    {
        /// <summary>
        /// The fake's Format turns the two track keys into "Automatic" and "Off" and returns any
        /// other key unchanged, so a name the tests expect in plain text must come from one of
        /// these two keys or from the track data itself.
        /// </summary>
        private static IStringsService Strings() => Fake<IStringsService>.Create(new Dictionary<string, Func<object[], object>>
        {
            ["Format"] = a => (string)a[0] switch { "sdk.autoLanguage" => "Automatic", "sdk.subtitleOff" => "Off", var key => key },
        });

        [Fact]
        public void TheAcquireAnswer_PlaysTheFormatTheDevicePlays()
        {
            // The profile is given Widevine with DASH and HLS, while the answer lists HLS first
            // and DASH second, so the expected DASH URL shows the pick does not follow the
            // answer's order.
            var mapper = new AutoMapper.MapperConfiguration(c => c.AddProfile(new AcquireContentProfile(
                new DrmDescription(SdkDrmSystemType.Widevine, SdkFormatType.MpegDash, SdkFormatType.HLS)))).CreateMapper();
            var file = new MediaFileResult
            {
                Formats = new List<MediaFormatResult>
                {
                    new MediaFormatResult { Url = "http://media.example/a/master.m3u8", Type = MediaFileFormatType.HLS },
                    new MediaFormatResult { Url = "http://media.example/a/manifest.mpd", Type = MediaFileFormatType.MpegDash },
                },
            };

            // The answer sets only its formats, so the Widevine system asserted below can only
            // come from the profile's DrmDescription.
            var item = mapper.Map<PlaybackItem>(file);

            Assert.Equal("http://media.example/a/manifest.mpd", item.StreamUrl);
            Assert.Equal(SdkDrmSystemType.Widevine, item.DrmSystemType);
        }

        /// <summary>
        /// A reference type, so that every Record closure made in Tracks() appends to the same list
        /// the test later reads.
        /// </summary>
        private sealed class Calls
        {
            public readonly List<string> Made = new List<string>();
        }

        private static (PlayerTrackManager, AudioManager, SubtitlesManager, Calls) Tracks()
        {
            var calls = new Calls();
            // Each handler logs the member's short name with its arguments joined by commas and
            // returns null; for example, SelectAudioTrack(1) logs "audio(1)" and a call with no
            // arguments logs "auto()".
            Func<object[], object> Record(string name) => a => { calls.Made.Add(name + "(" + string.Join(",", a) + ")"); return null; };
            // Only these five members are scripted; any other call on the fake gets Fake's
            // default.
            var logic = Fake<IPlayerLogic>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["SelectAudioTrack"] = Record("audio"), ["SelectSubtitles"] = Record("text"), ["HideSubtitles"] = Record("hide"),
                ["SelectQuality"] = Record("quality"), ["SelectAutomaticQuality"] = Record("auto"),
            });
            var strings = Strings();
            var descriptions = new TrackDescriptionService();
            // The audio and subtitle managers share the same logic, strings and description
            // service as the track manager, so a choice made through PlayerTrackManager reaches
            // the same recording fake.
            var audio = new AudioManager(logic, strings, descriptions, Fake<IUserAudioManager>.Create());
            var subtitles = new SubtitlesManager(logic, strings, descriptions, Fake<IUserSubtitlesManager>.Create(), Fake<ITrackersManager>.Create());
            return (new PlayerTrackManager(audio, subtitles, logic, strings), audio, subtitles, calls);
        }

        [Fact]
        public void Tracks_AreNamedByTheAcquireAnswer_OrElseByTheLanguagesThePlayerReports()
        {
            var (tracks, audio, subtitles, _) = Tracks();
            // Set before the tracks load, this acquire-answer entry for "en" audio gives that
            // track its DisplayName instead of a language name.
            tracks.MediaTracks = new List<MediaTrackResult> { new MediaTrackResult { Type = MediaTrackType.Audio, Language = "en", DisplayName = "English 5.1" } };

            // The first array feeds the subtitles and the second the audio: "pt" ends up among the
            // subtitles and "en" becomes the single audio track.
            tracks.OnTracksLoaded(new[] { "pt" }, new[] { "en" });

            Assert.Equal(new[] { "English 5.1" }, audio.Tracks.Select(t => t.Name));
            // The subtitle without an answer entry is named from its language code; Contains is
            // used because only this name is checked, not the whole list.
            Assert.Contains("português", subtitles.Tracks.Select(t => t.Name));
        }

        [Fact]
        public void ChoosingATrack_SelectsItsIndexInThePlayer_AndAutomaticQualityLeavesTheChoiceToThePlayer()
        {
            var (tracks, audio, _, calls) = Tracks();
            tracks.OnTracksLoaded(new[] { "en", "pt" }, new[] { "en", "pt" });
            tracks.OnQualitiesLoaded(new[] { new QualityModel { Index = 0, Height = 1080 }, new QualityModel { Index = 1, Height = 720 } });

            // Trace: the audio tracks are en, pt, so the last is index 1 and gives "audio(1)";
            // 720p has Index 1 and gives "quality(1)"; the first quality is Automatic and gives
            // "auto()" with no index.
            tracks.SelectAudio(audio.Tracks.Last());
            tracks.SelectQuality(tracks.Qualities.Single(q => q.Name == "720p"));
            tracks.SelectQuality(tracks.Qualities.First());

            Assert.Equal(new[] { "Automatic", "1080p", "720p" }, tracks.Qualities.Select(q => q.Name));
            // Hide and text calls are filtered out because the subtitle manager may also call the
            // logic while the tracks load; only the three choices made above are compared, in
            // order.
            Assert.Equal(new[] { "audio(1)", "quality(1)", "auto()" }, calls.Made.Where(c => !c.StartsWith("hide") && !c.StartsWith("text")));
            Assert.True(tracks.Qualities.First().IsSelected);
        }

        [Fact]
        public void Timeshift_IsSetUpForTheAssetBeingPlayed_BeforeTheMainThreadHasShownIt()
        {
            // "get_Configuration" is the property getter, answered with a default-constructed
            // configuration.
            var configuration = Fake<IConfigurationContainer<VellaTix.Sdk.Portable.Data.TalladexSdkConfiguration>>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_Configuration"] = _ => new VellaTix.Sdk.Portable.Data.TalladexSdkConfiguration(),
            });
            // Channel 7 has timeshift enabled in the profile and matches the ChannelLiveData Id of
            // the asset below.
            var profile = new VellaTix.Sdk.Abstractions.Contracts.Messages.GetProfileResponse
            {
                AvailableChannels = new List<VellaTix.Sdk.Abstractions.Contracts.Messages.ChannelAvailabilityInfo> { new VellaTix.Sdk.Abstractions.Contracts.Messages.ChannelAvailabilityInfo { Id = 7, TimeshiftEnabled = true } },
            };
            var users = Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>> { ["get_UserProfile"] = _ => profile });
            var timeshift = new global::Belberel.Sdk.Portable.Services.Implementations.TimeshiftManager(configuration, Fake<IPlayerLogic>.Create(),
                Fake<ISettingsManager>.Create(), users, Fake<IToastService>.Create(), Strings(), Fake<IChromecastService>.Create(), Fake<ITrackersManager>.Create());
            var channel = new VellaTix.Sdk.Abstractions.LiveData.AssetLiveData { Id = "news24", ChannelLiveData = new VellaTix.Sdk.Abstractions.LiveData.ChannelLiveData { Id = 7 } };
            // AssetDetails is never set on the model, so timeshift can only be enabled from the
            // asset that GetCurrentAsset returns, which is a pair holding null and the channel
            // asset.
            var model = new PlayerModel { VideoType = VideoType.Vod, GetCurrentAsset = () => new VellaTix.Sdk.Portable.Repositories.RealmItemPair<VellaTix.Sdk.Abstractions.LiveData.AssetLiveData>(null, channel) };

            timeshift.SetupModelForTimeshift(model, false);

            Assert.Null(model.AssetDetails);
            Assert.True(model.TimeshiftModel.IsTimeshiftEnabled);
        }

        [Fact]
        public void TheNextAsset_StartsOnlyWhenThereIsOne_AtTheEndOfTheCountdown_UnlessCancelled()
        {
            // Duration is 50 minutes, or 3000 seconds, so Progress 3000 is the very end and 2995
            // is five seconds before it.
            var binge = new BingeWatchingManager { Model = new PlayerModel() };
            var started = 0;
            binge.OnBingeWatchingCountdownCompleted.Subscribe(_ => started++);
            binge.Model.TimeModel.Duration = TimeSpan.FromMinutes(50);

            // At the end with no next asset loaded, the check must not start anything.
            binge.Model.TimeModel.Progress = 3000;
            binge.CheckBingeWatchingCountdownStarted();
            Assert.Equal(0, started);

            binge.OnNextAssetLoaded(new VellaTix.Sdk.Abstractions.LiveData.AssetLiveData { Id = "next" });
            // Once a next asset is known, progress 2995 starts the countdown, and reaching 3000
            // completes it, firing the subscription once.
            binge.Model.TimeModel.Progress = 2995;
            binge.CheckBingeWatchingCountdownStarted();
            Assert.True(binge.IsCountdownRunning);
            binge.Model.TimeModel.Progress = 3000;
            binge.CheckBingeWatchingCountdownStarted();
            Assert.Equal(1, started);

            // After the next asset is prepared and another is loaded, cancelling stops the check
            // at progress 3000 from firing again, so the count stays at 1.
            binge.PrepareToStartNextAsset();
            binge.OnNextAssetLoaded(new VellaTix.Sdk.Abstractions.LiveData.AssetLiveData { Id = "after" });
            binge.CancelBingeWatching();
            binge.CheckBingeWatchingCountdownStarted();
            Assert.Equal(1, started);
        }

        /// <summary>
        /// Only the action is overridden, so CanCancel falls back to the base class's own cancel
        /// keys.
        /// </summary>
        private sealed class EventWithoutCancellableList : VellaTix.Sdk.Portable.Infrastructure.BasePlayerEvent
        {
            protected override System.Threading.Tasks.Task PlayerEventActionAsync() => System.Threading.Tasks.Task.CompletedTask;
        }

        [Fact]
        public void AnEventWithoutItsOwnCancellableList_IsCancelledOnlyByThePauseTheCallRingAndTheScopesDestroy()
        {
            var playerEvent = new EventWithoutCancellableList();

            // The keys are passed as plain strings, spelled exactly as the base class compares
            // them, including "OnIncommingCallRing".
            Assert.All(new[] { "OnAppPaused", "OnIncommingCallRing", "DestroyPlayerScope" }, key => Assert.True(playerEvent.CanCancel(key)));
            Assert.False(playerEvent.CanCancel("OnBackButtonPressed"));
        }
    }
}
