/*
 * Shows a catch-up availability popup on the player when the given asset exists in the live-data
 * store and the base service's play check allows it. The asset is looked up by id, and its title
 * is formatted into a localized message on the player model before the popup flag is set. A
 * missing asset or a refused play check leaves the model unchanged.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Services.Implementations;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class TalladexPlayerCatchupService : PlayerCatchupService, IPlayerCatchupService
    {
        protected readonly IStringsService stringsService;

        public TalladexPlayerCatchupService(
            IPermissionService permissionService,
            IPlayerManagerService playerManagerService,
            IStringsService stringsService,
            Abstractions.Infrastructure.IServerTime serverTime,
            ILiveDataDb liveDataDb)
             : base(permissionService, playerManagerService, serverTime, liveDataDb)
        {
            this.stringsService = stringsService;
        }

        public virtual async Task HandleCatchupAssetAsync(Abstractions.Models.PlayerModel playerModel, string catchupAssetId)
        {
            // The using disposes the lookup reference when the method ends, including on both
            // early returns.
            using var assetRef = liveDataDb.Find<AssetLiveData>(catchupAssetId);
            var asset = assetRef.Item;
            if (asset is null)
                return;
            var name = asset.Title;
            if (!await GetCanPlayAsync(asset))
                return;
            playerModel.AssetAvailableAsCatchup = stringsService.Format("sdk.auditionAvailableAsCatchup", name);
            playerModel.IsCatchupAvailablePopupVisible = true;
        }
    }
}
