/*
 * Publishes watermark visibility through a subject that subscribers observe, and each Initialize
 * call pushes exactly one value.
 */
using System;
using System.Reactive.Subjects;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The operator's watermark over the player: shown for the played asset when the setting
    /// Belberel.Player.Common.Config.WatermarkEnabled is on.
    /// </summary>
    public class PlayerWatermarkService : IPlayerWatermarkService
    {
        private readonly ISettingsManager settingsManager;
        /// <summary>
        /// A plain Subject does not replay values, so a subscriber receives only the values pushed
        /// after it subscribes.
        /// </summary>
        private readonly Subject<bool> visibilityChanged = new Subject<bool>();

        public PlayerWatermarkService(ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        public PlayerWatermarkModel Model { get; } = new PlayerWatermarkModel();

        public IObservable<bool> WatermarkVisibilityChanged => visibilityChanged;

        public void Initialize(PlayerModel model, string assetType)
            => visibilityChanged.OnNext(model != null && settingsManager.GetSetting("Belberel.Player.Common.Config.WatermarkEnabled", false));
    }
}
