/*
 * Holds a settable PlayerModel and publishes asset, ad model and video type changes as
 * observables. Its update calls cover progress, buffered progress and a given visible progress,
 * and it is disposable.
 */
using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerModelUpdater : IDisposable
    {
        PlayerModel Model { get; set; }

        IObservable<string> PlayerAssetUpdated { get; }

        IObservable<AdModel> AdModelUpdated { get; }

        IObservable<VideoType> PlayerVideoTypeUpdated { get; }

        void SetAssetDetails(string tileId, VideoType videoType);
        void UpdateBufferedProgress();
        void UpdateProgress();
        void UpdateVisibleProgress(TimeSpan progress);
    }
}
