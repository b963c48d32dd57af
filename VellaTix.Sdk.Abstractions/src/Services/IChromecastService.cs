/*
 * Wraps a cast session. It reports the device name, current media codename, position, duration and
 * connection flags, and publishes player state, progress and session events as observables. It
 * also plays, pauses, resumes and seeks, and switches tracks on the receiver.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Threading.Tasks;
    using VellaTix.Sdk.Abstractions.Data;
    using VellaTix.Sdk.Abstractions.Models;

    public interface IChromecastService
    {
        string ChromecastDeviceName { get; }

        string CurrentMediaCodename { get; }

        long CurrentPosition { get; }

        long Duration { get; }

        bool IsCastingMedia { get; }

        bool IsChromecastFeatureAvailable { get; }

        bool IsConnected { get; }

        IObservable<CastPlayerState> OnCastPlayerStatusUpdated { get; }

        IObservable<CastProgressData> OnCastProgressUpdated { get; }

        IObservable<CastSessionEventData> OnCastSessionUpdated { get; }

        ChromecastModel Model { get; }

        void CleanOnEnd();

        TimeSpan GetTimeShiftOffset();

        /// <summary>
        /// Both app lifecycle handlers return a bool rather than a task.
        /// </summary>
        bool HandleOnAppPaused();

        bool HandleOnAppResumed();

        Task PauseAsync();

        Task PlayStreamAsync(string streamUrl, PlayerModel playerModel, CastStartPositionData castStartPositionData = null);

        /// <summary>
        /// This overload adds a license URL and custom data to the stream URL; the start position
        /// is optional in every play method.
        /// </summary>
        Task PlayStreamAsync(string streamUrl, string licenseUrl, string customData, PlayerModel playerModel, CastStartPositionData castStartPositionData = null);

        Task PlayStreamByCodenameAsync(string codename, PlayerModel playerModel, CastStartPositionData castStartPositionData = null);

        Task ResumeAsync();

        Task SeekAsync(long position);

        Task SetAudioTrackAsync(int audioTrackIndex);

        /// <summary>
        /// A null index is accepted here, unlike the audio track index.
        /// </summary>
        Task SetTextTrackAsync(int? subtitlesTrackIndex);

        Task SendReHelloAsync();
    }
}
