/*
 * Initialized with a PlayerModel and an asset type, it exposes a watermark model and publishes
 * visibility changes as an observable.
 */
using System;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerWatermarkService
    {
        PlayerWatermarkModel Model { get; }
        IObservable<bool> WatermarkVisibilityChanged { get; }

        void Initialize(PlayerModel model, string assetType);
    }
}
