/*
 * Decides whether a catch-up EPG program may play by combining the catch-up permission check, the
 * tile's region restrictions, the channel's package status and blackout. Free-access assets skip
 * the package requirement, while paid ones need it.
 */
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class CatchupAssetPermissionService : IEpgAssetPermissionService
    {
        #region Private fields

        protected readonly ICatchupPermissionService catchupPermissionService;
        private readonly IRegionManager regionManager;

        #endregion Private fields

        #region Constructor

        public CatchupAssetPermissionService(ICatchupPermissionService catchupPermissionService, IRegionManager regionManager)
        {
            this.catchupPermissionService = catchupPermissionService;
            this.regionManager = regionManager;
        }

        #endregion Constructor

        #region Public methods

        public PermissionResponse CheckEpgAssetPermissions(AssetLiveData asset, RealmObject realmObject, ChannelStatusResponse channelStatus)
        {
            var tile = realmObject as IEpgProgramTileDto;
            // tile is null for objects that are not EPG program tiles, and then the region check
            // is skipped, so the program counts as allowed in region.
            var isCatchupAllowed = catchupPermissionService.CheckCatchupPermission(asset, realmObject as IProgramTileDto);

            var permissions = new PermissionResponse();

            bool isAllowedInRegion = true;
            if (tile?.IsRegionRestrictionEnabled == true)
            {
                isAllowedInRegion = regionManager.IsRegionAllowed(tile.RegionRestrictions);
            }
            permissions.IsAllowedInRegion = isAllowedInRegion;

            if (asset.IsFreeAccess)
            {
                permissions.HasPlayableStream = true;
                // Package status is set the same way in both branches: allowed when the channel is
                // in the package or is not published. A free asset on a channel outside the
                // package still plays if catch-up, region and blackout allow it.
                permissions.IsAllowedInPackage = channelStatus.IsAllowedInPackage || !asset.ChannelLiveData.IsPublished;
                permissions.CanPlay = isCatchupAllowed && permissions.IsAllowedInRegion && !asset.IsBlackouted;
            }
            else
            {
                permissions.HasPlayableStream = true;
                permissions.IsAllowedInPackage = channelStatus.IsAllowedInPackage || !asset.ChannelLiveData.IsPublished;
                // Paid assets also need the package: a published channel outside the package gives
                // CanPlay false even when catch-up is allowed.
                permissions.CanPlay = isCatchupAllowed && permissions.IsAllowedInPackage && permissions.IsAllowedInRegion && !asset.IsBlackouted;
            }

            return permissions;
        }

        #endregion Public methods
    }
}
