/*
 * Holds catchup logic shared by derived player services. It detects when a paused live asset has
 * finished airing, replays such an asset from position zero through the play service, and checks
 * play permission for an asset.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using Dordenor.Modules.Mobile.Logging;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public abstract class PlayerCatchupService
    {
        protected readonly IPermissionService permissionService;
        protected readonly IPlayerManagerService playerManagerService;
        private readonly IServerTime serverTime;
        protected readonly ILiveDataDb liveDataDb;

        public PlayerCatchupService(IPermissionService permissionService,
                                    IPlayerManagerService playerManagerService,
                                    IServerTime serverTime,
                                    ILiveDataDb liveDataDb)
        {
            this.permissionService = permissionService;
            this.playerManagerService = playerManagerService;
            this.serverTime = serverTime;
            this.liveDataDb = liveDataDb;
        }

        /// <summary>
        /// Only a Live video with an asset id can have ended. A missing asset makes asset?.Stop
        /// null, and comparing null with a time yields false. For example, a Stop of 20:00 checked
        /// at 20:05 server time returns true.
        /// </summary>
        public virtual bool HasLiveAssetEnded(VideoType videoType, string pausedAssetModelId)
        {
            if (videoType != VideoType.Live || pausedAssetModelId is null)
            {
                return false;
            }

            using (var itemPair = liveDataDb.Find<Abstractions.LiveData.AssetLiveData>(pausedAssetModelId))
            {
                var asset = itemPair.Item;
                return asset?.Stop < serverTime.Now;
            }
        }

        public virtual async Task PlayAssetThatBecameCatchupAsync(string assetId)
        {
            // The stored StartPosition is zeroed before playback starts, so the play service finds
            // the asset at position 0.
            liveDataDb.Update<Abstractions.LiveData.AssetLiveData>(assetId, asset =>
            {
                asset.StartPosition = 0;
            });

            // The play service is resolved on each call through the player manager rather than
            // injected.
            await playerManagerService.Resolve<IPlayAssetService>()
                                      .PlayAssetAsync(assetId);
        }

        protected virtual async Task<bool> GetCanPlayAsync(Abstractions.LiveData.AssetLiveData assetModel)
        {
            Contract.Requires<ArgumentNullException>(assetModel is not null, nameof(GetCanPlayAsync) + " requires proper assetModel!");

            var permission = await permissionService.CheckUserPermissionAsync(assetModel);

            // A null permission and a CanPlay other than true both count as not playable.
            return permission?.CanPlay == true;
        }
    }
}
