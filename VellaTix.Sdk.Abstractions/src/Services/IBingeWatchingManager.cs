/*
 * Controls a binge-watching countdown for a player model: checking whether it has started,
 * pausing, resuming, hiding and cancelling it, plus hooks for when the next episode tile or next
 * asset has loaded.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IBingeWatchingManager
    {
        PlayerModel Model { get; set; }

        /// <summary>
        /// Publishes a bool when the countdown completes.
        /// </summary>
        IObservable<bool> OnBingeWatchingCountdownCompleted { get; }

        void CheckBingeWatchingCountdownStarted();

        void CancelBingeWatching();

        void HideBingeWatching();

        void ResumeBingeWatching();

        void PauseBingeWatching();

        void PrepareToStartNextAsset();

        public void OnNextEpisodeLoaded(VellaTixVodTileDto tile);

        public void OnNextAssetLoaded(AssetLiveData assetLiveData);
    }
}
