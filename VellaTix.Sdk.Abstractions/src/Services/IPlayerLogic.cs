/*
 * Drives low-level playback: plain or DRM streams from an optional start position, pause, resume,
 * stop, mute and destroy. Progress, buffering and duration are read as longs, and subtitles,
 * audio, quality and ads can be controlled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerLogic
    {
        PlaybackData PlaybackData { get; set; }
        Task PlayAsync(string url, StreamType streamType, System.TimeSpan? startPosition);
        /// <summary>
        /// PlayDrmAsync and GetPlayer carry an explicit public modifier, which matches the default
        /// for interface members.
        /// </summary>
        public Task PlayDrmAsync(string url, DrmSystemType type, string videoLicenseUrl, string videoCustomData, StreamType streamType, System.TimeSpan? startPosition);
        void Pause();
        void Resume();
        Task StopAsync();
        void Mute();
        void Unmute();
        Task DestroyAsync();
        bool IsPlaying { get; set; }
        bool IsPlayingAd { get; }
        long GetBufferedProgress();
        long GetDuration();
        long GetProgress();
        long GetProgressForLive();
        long GetSuggestedPresentationDelay();
        void SelectSubtitles(int index);
        void HideSubtitles();
        void SelectAudioTrack(int index);
        /// <summary>
        /// Audio tracks can be chosen either by index or by language key.
        /// </summary>
        void SelectAudioTrack(string languageKey);
        void SelectQuality(int index);
        Dictionary<int, bool> GetSupportedQualities();
        void SelectAutomaticQuality();
        void SetProgress(float time);
        void SkipAd();
        public object GetPlayer();
    }
}
