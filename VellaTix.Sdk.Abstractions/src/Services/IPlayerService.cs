/*
 * Acts as the main player facade. It acquires content by codename, plays plain or DRM URLs,
 * pauses, resumes, stops, mutes and seeks. It also takes notifications through its On methods
 * about state, readiness, ads, tracks, qualities, seeking, headphones, sleep and resume, and it
 * exposes PlayerModel.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerService : IDisposable
    {
        /// <summary>
        /// successHandler defaults to null and is a delegate that takes PlaybackData and returns a
        /// Task.
        /// </summary>
        Task CallAcquireContentAsync(string codename, Func<PlaybackData, Task> successHandler = null);
        Task DestroyAsync();
        bool GetIsActive();
        bool GetIsPlaying();
        PlayerModel Model { get; }
        void Mute();
        void OnHeadphonesStateChanged(bool areHeadphonesPluggedIn);
        Task OnPlayerStateChangedAsync(PlayerState playerState, bool dontResetBufferingState = false);
        void OnReadyToPlay();
        void OnAdsStartPlaying();
        void OnResume();
        void OnSeeking(bool isSeeking);
        void OnSleep();
        void OnTracksLoaded(IEnumerable<string> subtitlesNames, IEnumerable<string> audioNames);
        void OnQualitiesLoaded(IEnumerable<QualityModel> qualities);
        void Pause();
        Task PlayAsync(string url, string codename = null);
        /// <summary>
        /// licenseType is nullable here, unlike in IPlayerInitializer.
        /// </summary>
        Task PlayDrmAsync(string url, DrmSystemType? licenseType, string licenseUrl, string customData);
        Task ResetCapAsync();
        Task ResumeAsync();
        void Stop();
        void Unmute();
        void SkipAd();
        void ToggleControlsVisibility();
        /// <summary>
        /// The seek position is given as a whole number of seconds in an int.
        /// </summary>
        void SeekToTime(int seekSeconds);
        bool GetIsSeeking();
    }
}
