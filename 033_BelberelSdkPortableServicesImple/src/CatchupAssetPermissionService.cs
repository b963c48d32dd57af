using VellaTix.Sdk.Abstractions.Data;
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

        public PermissionResponse CheckEpgAssetPermissions(IEpgAssetPermissionModel asset, ChannelStatusResponse channelStatus)
        {
            var isCatchupAllowed = catchupPermissionService.CheckCatchupPermission(asset);

            var permissions = new PermissionResponse();

            bool isAllowedInRegion = true;
            if (asset.IsRegionRestrictionEnabled)
            {
                isAllowedInRegion = regionManager.IsRegionAllowed(asset.RegionRestrictions);
            }
            permissions.IsAllowedInRegion = isAllowedInRegion;

            if (asset.IsFreeAccess)
            {
                permissions.HasPlayableStream = true;
                permissions.IsAllowedInPackage = channelStatus.IsAllowedInPackage || !asset.IsChannelPublished;
                permissions.CanPlay = isCatchupAllowed && permissions.IsAllowedInRegion && !asset.IsBlackouted;
            }
            else
            {
                permissions.HasPlayableStream = true;
                permissions.IsAllowedInPackage = channelStatus.IsAllowedInPackage || !asset.IsChannelPublished;
                permissions.CanPlay = isCatchupAllowed && permissions.IsAllowedInPackage && permissions.IsAllowedInRegion && !asset.IsBlackouted;
            }

            return permissions;
        }

        #endregion Public methods
    }
}
