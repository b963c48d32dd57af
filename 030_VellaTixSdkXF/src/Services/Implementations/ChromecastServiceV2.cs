using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The cast session as the shared layer sees it. Discovering and connecting to a cast device
    /// is the platform's cast framework's work; this build has none, so no session ever starts:
    /// the feature reports itself unavailable, nothing is connected or casting, and the playback
    /// calls, which act only on a connected session, do nothing.
    /// </summary>
    public class ChromecastServiceV2 : IChromecastService
    {
        private readonly Subject<CastPlayerState> playerStatusUpdated = new Subject<CastPlayerState>();
        private readonly Subject<CastProgressData> progressUpdated = new Subject<CastProgressData>();
        private readonly Subject<CastSessionEventData> sessionUpdated = new Subject<CastSessionEventData>();

        public string ChromecastDeviceName { get; private set; }

        public string CurrentMediaCodename { get; private set; }

        public long CurrentPosition { get; private set; }

        public long Duration { get; private set; }

        public bool IsCastingMedia => IsConnected && !string.IsNullOrEmpty(CurrentMediaCodename);

        public bool IsChromecastFeatureAvailable => false;

        public bool IsConnected { get; private set; }

        public IObservable<CastPlayerState> OnCastPlayerStatusUpdated => playerStatusUpdated.AsObservable();

        public IObservable<CastProgressData> OnCastProgressUpdated => progressUpdated.AsObservable();

        public IObservable<CastSessionEventData> OnCastSessionUpdated => sessionUpdated.AsObservable();

        public ChromecastModel Model { get; } = new ChromecastModel();

        public void CleanOnEnd()
        {
            CurrentMediaCodename = null;
            CurrentPosition = 0;
            Duration = 0;
        }

        public TimeSpan GetTimeShiftOffset() => TimeSpan.Zero;

        public bool HandleOnAppPaused() => IsConnected;

        public bool HandleOnAppResumed() => IsConnected;

        public Task PauseAsync() => Task.CompletedTask;

        public Task PlayStreamAsync(string streamUrl, PlayerModel playerModel, CastStartPositionData castStartPositionData = null) => Task.CompletedTask;

        public Task PlayStreamAsync(string streamUrl, string licenseUrl, string customData, PlayerModel playerModel, CastStartPositionData castStartPositionData = null) => Task.CompletedTask;

        public Task PlayStreamByCodenameAsync(string codename, PlayerModel playerModel, CastStartPositionData castStartPositionData = null) => Task.CompletedTask;

        public Task ResumeAsync() => Task.CompletedTask;

        public Task SeekAsync(long position) => Task.CompletedTask;

        public Task SetAudioTrackAsync(int audioTrackIndex) => Task.CompletedTask;

        public Task SetTextTrackAsync(int? subtitlesTrackIndex) => Task.CompletedTask;

        public Task SendReHelloAsync() => Task.CompletedTask;
    }
}
