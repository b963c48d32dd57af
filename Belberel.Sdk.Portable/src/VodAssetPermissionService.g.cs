using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class VodAssetPermissionService : IVodAssetPermissionService
    {
        #region Fields

        private readonly IUserManager userManager;
        private readonly IRegionManager regionManager;

        #endregion

        #region Ctors

        public VodAssetPermissionService(IUserManager userManager, IRegionManager regionManager)
        {
            this.userManager = userManager;
            this.regionManager = regionManager;
        }

        #endregion

        #region IAssetPermissionService
        public PermissionResponse CheckVodAssetPermissions(AssetLiveData asset, VellaTixVodTileDto vodTileDto)
        {
            var permissions = new PermissionResponse();

            var isRegionAllowed = true;
            if (vodTileDto.IsRegionRestrictionEnabled)
                isRegionAllowed = regionManager.IsRegionAllowed(vodTileDto.RegionRestrictions);
            permissions.IsAllowedInRegion = isRegionAllowed;

            if (asset.IsFreeAccess)
            {
                permissions.HasPlayableStream = true;
                permissions.IsPlayAvailable = true;
                permissions.IsAllowedInPackage = true;

                // Because it's free access for every user, including unlogged
                permissions.CanPlay = permissions.IsAllowedInRegion;
            }
            else
            {
                var now = DateTimeOffset.Now;
                var userProducts = userManager.UserProfile?.Products
                    ?.Where(p => p.DateFrom <= now && p.DateTo >= now)
                    ?.Select(p => p.ProductCodename)
                    ?.ToList() ?? new List<string>();

                permissions.HasPlayableStream = true;
                permissions.IsAllowedInPackage = userProducts?.Intersect(vodTileDto.ProductCodenames ?? new List<string>()).Any() == true;
                permissions.IsPlayAvailable = userManager.IsLoggedIn ? permissions.IsAllowedInPackage : permissions.HasPlayableStream;
                permissions.CanPlay = permissions.IsAllowedInPackage && permissions.IsAllowedInRegion;
            }

            return permissions;
        }

        #endregion
    }
}
