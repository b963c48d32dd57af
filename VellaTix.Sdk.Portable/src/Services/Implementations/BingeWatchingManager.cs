using System;
using System.Reactive.Subjects;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Binge watching: once the played asset has a next one (next programme or episode) and its
    /// end is near, the countdown completes and the next asset may start; the viewer can hide,
    /// pause or cancel it.
    /// </summary>
    public class BingeWatchingManager : IBingeWatchingManager
    {
        private const double CountdownSeconds = 10;
        private readonly Subject<bool> countdownCompleted = new Subject<bool>();
        private bool hasNextAsset;
        private bool cancelled;
        private bool paused;

        public PlayerModel Model { get; set; }

        public IObservable<bool> OnBingeWatchingCountdownCompleted => countdownCompleted;

        /// <summary>Whether the countdown to the next asset runs (hidden or not).</summary>
        public bool IsCountdownRunning { get; private set; }

        public bool IsHidden { get; private set; }

        public void CheckBingeWatchingCountdownStarted()
        {
            if (!hasNextAsset || cancelled || paused || Model?.TimeModel == null || Model.TimeModel.Duration <= TimeSpan.Zero)
            {
                return;
            }

            var left = Model.TimeModel.Duration.TotalSeconds - Model.TimeModel.Progress;
            IsCountdownRunning = left <= CountdownSeconds;
            if (IsCountdownRunning && left <= 0)
            {
                IsCountdownRunning = false;
                hasNextAsset = false;
                countdownCompleted.OnNext(true);
            }
        }

        public void CancelBingeWatching()
        {
            cancelled = true;
            IsCountdownRunning = false;
        }

        public void HideBingeWatching() => IsHidden = true;

        public void ResumeBingeWatching() => paused = false;

        public void PauseBingeWatching() => paused = true;

        public void PrepareToStartNextAsset()
        {
            hasNextAsset = false;
            cancelled = false;
            paused = false;
            IsHidden = false;
            IsCountdownRunning = false;
        }

        public void OnNextEpisodeLoaded(VellaTixVodTileDto tile) => hasNextAsset = tile != null;

        public void OnNextAssetLoaded(AssetLiveData assetLiveData) => hasNextAsset = assetLiveData != null;
    }
}
