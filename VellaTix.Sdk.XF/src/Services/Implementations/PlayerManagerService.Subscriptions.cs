using System;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The rest of PlayerManagerService: following the player scope's model, so that the asset
    /// playing (CurrentAssetId, PlayerAssetUpdated) and the video type stay in step with it.
    /// </summary>
    public partial class PlayerManagerService
    {
        private void SubscribePlayerAssetUpdatedEvent()
        {
            DisposePlayerAssetUpdatedEvent();

            if (playerModelUpdater == null)
            {
                return;
            }

            playerAssetSubscription = playerModelUpdater.PlayerAssetUpdated.Subscribe(assetId =>
            {
                UpdateCurrentPlayingModel(assetId);
                playerAssetUpdated.OnNext(assetId);
            });
            playerVideoSubscription = playerModelUpdater.PlayerVideoTypeUpdated.Subscribe(SetVideoType);
        }
    }
}
