/*
 * Keeps the casting state in step with a platform cast session. Constructor subscriptions route
 * session events and receiver messages into shared state: connection, device name, current
 * codename, position, duration and the model's tracks. Commands only act while IsConnected is
 * true; otherwise they return a completed task and do nothing. Track selection depends on a prior
 * "tracks" message having filled the model's lists. Observers learn about changes through three
 * subjects that are fed by the message and session handlers.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Models.Chromecast;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The cast session as the shared layer sees it, over the platform's session
    /// (<see cref="IChromecastSessionService"/>): a title cast by codename is acquired for the cast
    /// (<see cref="ICastAcquireContentManager"/>) and its stream loaded on the device with the start
    /// arguments the receiver reads (<see cref="DordenorArgs"/>); commands go to the receiver as
    /// command messages; the receiver's status and track messages
    /// (<see cref="IChromecastMessageInterpreterService"/>) keep the state, the model's tracks and
    /// the observable streams.
    /// </summary>
    public class ChromecastServiceV2 : IChromecastService
    {
        /// <summary>
        /// Plain subjects do not replay, so a subscriber sees only events raised after it
        /// subscribes. Nothing here ever completes them.
        /// </summary>
        private readonly Subject<CastPlayerState> playerStatusUpdated = new Subject<CastPlayerState>();
        private readonly Subject<CastProgressData> progressUpdated = new Subject<CastProgressData>();
        private readonly Subject<CastSessionEventData> sessionUpdated = new Subject<CastSessionEventData>();
        private readonly IChromecastSessionService sessionService;
        private readonly ICastAcquireContentManager castAcquireContentManager;
        private readonly IChromecastMessageInterpreterService messageInterpreterService;
        private readonly ITokenManager tokenManager;
        private readonly IDevicesService devicesService;
        private readonly IDevicePlatform devicePlatform;
        private readonly AppSettings appSettings;

        public ChromecastServiceV2(
            IChromecastSessionService sessionService,
            ICastAcquireContentManager castAcquireContentManager,
            IChromecastMessageInterpreterService messageInterpreterService,
            ITokenManager tokenManager,
            IDevicesService devicesService,
            IDevicePlatform devicePlatform,
            AppSettings appSettings)
        {
            this.sessionService = sessionService;
            this.castAcquireContentManager = castAcquireContentManager;
            this.messageInterpreterService = messageInterpreterService;
            this.tokenManager = tokenManager;
            this.devicesService = devicesService;
            this.devicePlatform = devicePlatform;
            this.appSettings = appSettings;
            // A session the platform started before this service existed counts as connected.
            ChromecastDeviceName = sessionService.DeviceName;
            IsConnected = ChromecastDeviceName != null;
            // From here on, session events and receiver messages update this instance and are
            // re-published through the subjects.
            sessionService.OnSessionUpdated.Subscribe(OnSessionUpdated);
            sessionService.OnCastMessageReceived.Subscribe(OnMessageReceived);
        }

        public string ChromecastDeviceName { get; private set; }

        public string CurrentMediaCodename { get; private set; }

        public long CurrentPosition { get; private set; }

        public long Duration { get; private set; }

        /// <summary>
        /// True only while connected and a codename is set. The codename is set by PlayStreamAsync
        /// or status messages and cleared by CleanOnEnd.
        /// </summary>
        public bool IsCastingMedia => IsConnected && !string.IsNullOrEmpty(CurrentMediaCodename);

        public bool IsChromecastFeatureAvailable => sessionService.IsChromecastFeatureAvailable;

        public bool IsConnected { get; private set; }

        public IObservable<CastPlayerState> OnCastPlayerStatusUpdated => playerStatusUpdated.AsObservable();

        public IObservable<CastProgressData> OnCastProgressUpdated => progressUpdated.AsObservable();

        public IObservable<CastSessionEventData> OnCastSessionUpdated => sessionUpdated.AsObservable();

        public ChromecastModel Model { get; } = new ChromecastModel();

        /// <summary>
        /// Clears media state and the model's tracks but leaves the connection, device name and
        /// Model.PlayerModel as they are. It runs when the session ends and when a status reports
        /// the end of the video.
        /// </summary>
        public void CleanOnEnd()
        {
            CurrentMediaCodename = null;
            CurrentPosition = 0;
            Duration = 0;
            Model.IsCasting = false;
            Model.AudioTracks = null;
            Model.SubtitlesTracks = null;
        }

        /// <summary>
        /// Always zero here.
        /// </summary>
        public TimeSpan GetTimeShiftOffset() => TimeSpan.Zero;

        /// <summary>
        /// Both app lifecycle handlers only report whether a session is connected.
        /// </summary>
        public bool HandleOnAppPaused() => IsConnected;

        public bool HandleOnAppResumed() => IsConnected;

        public Task PauseAsync()
        {
            if (IsConnected)
                sessionService.Pause();
            return Task.CompletedTask;
        }

        public Task PlayStreamAsync(string streamUrl, PlayerModel playerModel, CastStartPositionData castStartPositionData = null)
            => PlayStreamAsync(streamUrl, null, null, playerModel, castStartPositionData);

        public Task PlayStreamAsync(string streamUrl, string licenseUrl, string customData, PlayerModel playerModel, CastStartPositionData castStartPositionData = null)
        {
            // Without a connection or a stream URL, nothing is loaded and no state changes.
            if (!IsConnected || string.IsNullOrEmpty(streamUrl))
                return Task.CompletedTask;

            var args = new DordenorArgs(playerModel, tokenManager.Token, appSettings.ApiHost, devicesService.DeviceId, devicePlatform.PlatformCodename, castStartPositionData);
            // The start arguments are serialised with their public member names, then the license
            // URL and custom data are added. From the short overload, both are null and become
            // JSON nulls.
            var data = JObject.FromObject(args);
            data["licenseUrl"] = licenseUrl;
            data["customData"] = customData;

            string title;
            // The asset is disposed once its title is read. A missing GetCurrentAsset leaves the
            // title null.
            using (var asset = playerModel.GetCurrentAsset?.Invoke())
            {
                title = asset?.Item?.Title;
            }

            // The model and codename are set before Load, so readers see the new media even before
            // the receiver reports any status.
            Model.PlayerModel = playerModel;
            Model.IsCasting = true;
            Model.CanSeek = playerModel.VideoType != VideoType.Live;
            CurrentMediaCodename = args.codename;
            // Live maps to a live stream and everything else to buffered; only VOD is a movie, and
            // other video types are sent as TV shows. Start and duration are in milliseconds, and
            // an explicit start progress wins over continueCurrentTime. For example, a Progress of
            // 90.5 seconds becomes 90500.
            sessionService.Load(streamUrl,
                playerModel.VideoType == VideoType.Live ? CastStreamType.Live : CastStreamType.Buffered,
                playerModel.VideoType == VideoType.Vod ? CastMediaType.MediaTypeMovie : CastMediaType.MediaTypeTvShow,
                title, data.ToString(Newtonsoft.Json.Formatting.None),
                (long)((castStartPositionData?.Progress ?? args.continueCurrentTime) * 1000),
                (long)playerModel.TimeModel.Duration.TotalMilliseconds);
            return Task.CompletedTask;
        }

        public async Task PlayStreamByCodenameAsync(string codename, PlayerModel playerModel, CastStartPositionData castStartPositionData = null)
        {
            // When acquisition gives no DASH URL, the title is not cast and no error is raised.
            var castDrmData = await castAcquireContentManager.CallCastAcquireContentAsync(codename);
            if (castDrmData?.MpegDashUrl == null)
                return;

            await PlayStreamAsync(castDrmData.MpegDashUrl, castDrmData.WidevineLicenseUrl, castDrmData.WidevineCustomData, playerModel, castStartPositionData);
        }

        public Task ResumeAsync()
        {
            if (IsConnected)
                sessionService.Play();
            return Task.CompletedTask;
        }

        public Task SeekAsync(long position)
        {
            if (IsConnected)
                sessionService.Seek(position);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The index is the track's place in the model's audio tracks; the receiver is told its own
        /// index of the track.
        /// </summary>
        public Task SetAudioTrackAsync(int audioTrackIndex)
        {
            // OfType keeps only language tracks, and the receiver gets that track's own Index. For
            // example, with tracks A (Index 2) and B (Index 5), audioTrackIndex 1 sends 5. An
            // out-of-range index or a missing list sends nothing.
            var tracks = Model.AudioTracks?.OfType<LanguageTrackModel>().ToList();
            if (tracks != null && audioTrackIndex >= 0 && audioTrackIndex < tracks.Count)
                Send("setAudioTrack", new TrackArgs { index = tracks[audioTrackIndex].Index });
            return Task.CompletedTask;
        }

        /// <summary>
        /// The index is the track's place among the subtitle tracks (the "off" entry not counted).
        /// </summary>
        public Task SetTextTrackAsync(int? subtitlesTrackIndex)
        {
            // Tracks with a negative Index are left out. With [off (-1), en (0), de (3)],
            // subtitlesTrackIndex 1 sends 3, and null always sends -1 to turn subtitles off.
            var tracks = Model.SubtitlesTracks?.OfType<LanguageTrackModel>().Where(t => t.Index >= 0).ToList();
            if (subtitlesTrackIndex == null)
                Send("setTextTrack", new TrackArgs { index = -1 });
            else if (tracks != null && subtitlesTrackIndex >= 0 && subtitlesTrackIndex < tracks.Count)
                Send("setTextTrack", new TrackArgs { index = tracks[subtitlesTrackIndex.Value].Index });
            return Task.CompletedTask;
        }

        public Task SendReHelloAsync()
        {
            Send("reHelloReceiver", new ReHelloArgs());
            return Task.CompletedTask;
        }

        /// <summary>
        /// The command and its arguments are turned into the message text by PlayerCommandData. The
        /// message is dropped when not connected.
        /// </summary>
        private void Send<T>(string command, T args)
        {
            if (IsConnected)
                sessionService.SendMessage(new PlayerCommandData<T> { command = command, args = args }.ToString());
        }

        /// <summary>
        /// Started and Resumed mark the service connected and take the device name. Ended also
        /// clears media state. Any other event type changes nothing but is still forwarded.
        /// </summary>
        private void OnSessionUpdated(CastSessionEventData castSessionEventData)
        {
            switch (castSessionEventData.CastSessionEventType)
            {
                case CastSessionEventType.Started:
                case CastSessionEventType.Resumed:
                    IsConnected = true;
                    ChromecastDeviceName = sessionService.DeviceName;
                    break;
                case CastSessionEventType.Ended:
                    IsConnected = false;
                    ChromecastDeviceName = null;
                    CleanOnEnd();
                    break;
            }

            // Forwarded after the state changes, so subscribers already see the updated connection
            // state.
            sessionUpdated.OnNext(castSessionEventData);
        }

        private void OnMessageReceived(ChromecastMessageData messageData)
        {
            // Every message is parsed to read its command field, and a "tracks" message only
            // replaces the model's track lists.
            if ((string)JObject.Parse(messageData.Message)["command"] == "tracks")
            {
                var tracks = messageInterpreterService.GetTracks(messageData.Message);
                // A null interpretation clears both lists, which makes later track selection send
                // nothing.
                Model.AudioTracks = tracks?.AudioTrack.Cast<TrackModel>().ToList();
                Model.SubtitlesTracks = tracks?.SubtitlesTrack.Cast<TrackModel>().ToList();
                return;
            }

            // The interpreter gets the model's current player state along with the message. A null
            // status is ignored and leaves all state unchanged.
            var status = messageInterpreterService.GetCurrentMessageStatus(messageData.Message, Model.CastPlayerState);
            if (status == null)
                return;

            // A status without a codename keeps the one already known. Times come in seconds and
            // are stored in milliseconds: 12.345 becomes 12345.
            CurrentMediaCodename = status.CurrentMediaCodename ?? CurrentMediaCodename;
            CurrentPosition = (long)(status.CurrentTimeInSec * 1000);
            Duration = (long)(status.DurationInSec * 1000);
            Model.IsCasting = true;
            // On the end of the video, VodEnded is published and the media state cleared, and no
            // progress event follows.
            if (status.IsEnded)
            {
                playerStatusUpdated.OnNext(CastPlayerState.VodEnded);
                CleanOnEnd();
                return;
            }

            // The player state is published only when the interpreter marks it as changed.
            // Progress goes out on every status, in seconds.
            if (status.IsStatusChanged)
                playerStatusUpdated.OnNext(status.CurrentStatus);
            progressUpdated.OnNext(new CastProgressData { Duration = status.DurationInSec, Progress = status.CurrentTimeInSec });
        }
    }
}
