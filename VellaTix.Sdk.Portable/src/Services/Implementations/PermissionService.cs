/*
 * Builds a PermissionResponse for each playable item from three sources: the tile's own fields
 * checked against the user's active products and region, the channel status service for
 * programmes, and the transaction API's content-rights check for bare ids and non-free live data
 * assets. Every path ends the same way. CanPlay needs package access, region and no blackout, plus
 * a time window for programmes. IsPlayAvailable equals CanPlay for a logged-in user and falls back
 * to stream availability for a guest. The live-data batch awaits one check per asset, in sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Whether the user may play assets. Tiles are judged from what they carry: a VOD or series tile
    /// by its products (against the user's active products), free access and region; a programme
    /// tile by its channel's package status, catch-up window, region and blackout. A single asset
    /// (live data) asks the server for its content rights; a programme asks for its channel's status.
    /// Results are keyed by the codename; tiles of other kinds get no entry.
    /// </summary>
    public class PermissionService : IPermissionService
    {
        private readonly IUserManager userManager;
        private readonly IRegionManager regionManager;
        private readonly IChannelStatusService channelStatusService;
        private readonly IBelberelTransactionApiService transactionApiService;
        private readonly ITokenManager tokenManager;
        private readonly IDevicePlatform devicePlatform;

        public PermissionService(
            IUserManager userManager,
            IRegionManager regionManager,
            IChannelStatusService channelStatusService,
            IBelberelTransactionApiService transactionApiService,
            ITokenManager tokenManager,
            IDevicePlatform devicePlatform)
        {
            this.userManager = userManager;
            this.regionManager = regionManager;
            this.channelStatusService = channelStatusService;
            this.transactionApiService = transactionApiService;
            this.tokenManager = tokenManager;
            this.devicePlatform = devicePlatform;
        }

        public async Task<IDictionary<string, PermissionResponse>> CheckUserPermissionAsync(IEnumerable<IBaseTileModel> tiles)
        {
            var result = new Dictionary<string, PermissionResponse>();
            // Null tiles and tiles without a codename are dropped up front, so every result can be
            // keyed by codename. A null sequence yields an empty dictionary.
            var tileList = tiles?.Where(t => t != null && !string.IsNullOrEmpty(t.Codename)).ToList() ?? new List<IBaseTileModel>();

            var programmes = tileList.OfType<IEpgAssetPermissionModel>().ToList();
            // Statuses are fetched in one request for all programmes, with duplicate channel ids
            // removed, and no request is made when there is no programme. Example: programmes on
            // channels 5, 5 and 7 cause one request for [5, 7].
            var channelStatuses = programmes.Any()
                ? await channelStatusService.GetChannelStatusAsync(programmes.Select(p => p.ChannelId).Distinct().ToList())
                : new Dictionary<int, ChannelStatusResponse>();

            foreach (var tile in tileList)
            {
                PermissionResponse permission = null;
                // The programme case is tested first, so a tile that implements several permission
                // models is judged as a programme. Tiles of other kinds leave permission null.
                switch (tile)
                {
                    case IEpgAssetPermissionModel programme:
                        // A channel missing from the statuses leaves channelStatus null.
                        // CheckProgrammePermission then assumes a playable stream and grants
                        // package access only when the channel is unpublished.
                        channelStatuses.TryGetValue(programme.ChannelId, out var channelStatus);
                        permission = CheckProgrammePermission(programme, channelStatus);
                        break;
                    case IVodAssetPermissionModel vod:
                        permission = CheckPackagePermission(vod.IsFreeAccess, vod.ProductCodenames, vod.IsRegionRestrictionEnabled, vod.RegionRestrictions, vod.IsBlackouted);
                        break;
                    case ISeriesAssetPermissionModel series:
                        permission = CheckPackagePermission(series.IsFreeAccess, series.ProductCodenames, series.IsRegionRestrictionEnabled, series.RegionRestrictions, series.IsBlackouted);
                        break;
                }

                if (permission != null)
                {
                    // A later tile with the same codename overwrites the earlier tile's result.
                    result[tile.Codename] = permission;
                }
            }

            return result;
        }

        public async Task<PermissionResponse> CheckUserPermissionAsync(IBaseTileModel tile)
        {
            var permissions = await CheckUserPermissionAsync(new[] { tile });
            // Null when the tile was null, had no codename, or was of a kind that gets no check.
            return tile?.Codename != null && permissions.TryGetValue(tile.Codename, out var permission) ? permission : null;
        }

        public async Task<IDictionary<string, PermissionResponse>> CheckUserPermissionAsync(IEnumerable<AssetLiveData> assets)
        {
            var result = new Dictionary<string, PermissionResponse>();
            // Each asset is awaited before the next one starts, and each may call the server.
            // Assets without a codename are left out of the result.
            foreach (var asset in assets ?? Enumerable.Empty<AssetLiveData>())
            {
                var permission = await CheckUserPermissionAsync(asset);
                if (permission != null && !string.IsNullOrEmpty(asset.Codename))
                {
                    result[asset.Codename] = permission;
                }
            }

            return result;
        }

        /// <summary>
        /// Tile arguments carry only the tile's id and kind: each is checked by its content rights.
        /// </summary>
        public async Task<IDictionary<string, PermissionResponse>> CheckUserPermissionAsync(IList<BaseTileArgs> ids)
        {
            var result = new Dictionary<string, PermissionResponse>();
            foreach (var id in ids ?? new List<BaseTileArgs>())
            {
                var codename = id?.Id;
                if (string.IsNullOrEmpty(codename))
                {
                    continue;
                }

                // Null rights mean the request failed or the server did not report success. Such
                // ids get no entry rather than a not-playable entry.
                var rights = await CheckContentRightsAsync(codename);
                if (rights != null)
                {
                    // Only the id is known here, so region and stream are taken as allowed. A
                    // guest sees play as available whatever the rights say.
                    result[codename] = new PermissionResponse
                    {
                        HasPlayableStream = true,
                        IsAllowedInPackage = rights.CanPlay,
                        IsAllowedInRegion = true,
                        IsPlayAvailable = userManager.IsLoggedIn ? rights.CanPlay : true,
                        CanPlay = rights.CanPlay
                    };
                }
            }

            return result;
        }

        public async Task<PermissionResponse> CheckUserPermissionAsync(AssetLiveData asset)
        {
            if (asset == null)
            {
                return null;
            }

            // Region, blackout and stream start from the live data. The branches below fill in
            // package access and CanPlay.
            var permissions = new PermissionResponse
            {
                IsAllowedInRegion = asset.IsAllowedInRegion,
                IsBlackouted = asset.IsBlackouted,
                HasPlayableStream = asset.IsStreamAvailable
            };

            if (IsProgramme(asset.AssetType))
            {
                // Without channel live data, channel id 0 is requested.
                var channelId = asset.ChannelLiveData?.Id ?? 0;
                var statuses = await channelStatusService.GetChannelStatusAsync(new List<int> { channelId });
                statuses.TryGetValue(channelId, out var channelStatus);
                permissions.IsAllowedInPackage = channelStatus?.IsAllowedInPackage == true;
                // Live data carries no catch-up window, so only the start, the stop and the
                // catch-up flag decide. A known channel's stream flag overrides the asset's own
                // flag.
                var timeAllowed = IsProgrammeTimeAllowed(asset.Start, asset.Stop, asset.IsCatchupEnabled, null, null);
                permissions.HasPlayableStream = timeAllowed && (channelStatus?.HasPlayableStream ?? asset.IsStreamAvailable);
                permissions.CanPlay = timeAllowed && (asset.IsFreeAccess || permissions.IsAllowedInPackage)
                    && permissions.IsAllowedInRegion && !permissions.IsBlackouted;
            }
            else if (asset.IsFreeAccess)
            {
                // Free access skips the rights request, so CanPlay depends only on region and
                // blackout.
                permissions.IsAllowedInPackage = true;
                permissions.CanPlay = permissions.IsAllowedInRegion && !permissions.IsBlackouted;
            }
            else
            {
                // Any other asset asks the server, and a failed check counts as not allowed in
                // package.
                var rights = await CheckContentRightsAsync(asset.Codename);
                permissions.IsAllowedInPackage = rights?.CanPlay == true;
                permissions.CanPlay = permissions.IsAllowedInPackage && permissions.IsAllowedInRegion && !permissions.IsBlackouted;
            }

            // A guest sees play as available whenever a stream exists, even without rights.
            permissions.IsPlayAvailable = userManager.IsLoggedIn ? permissions.CanPlay : permissions.HasPlayableStream;
            return permissions;
        }

        /// <summary>
        /// Pay-per-view programmes: the user needs an active right for that programme.
        /// </summary>
        public bool CheckPpvPermission(string programCodename)
        {
            // A right counts only while now lies between DateFrom and DateTo, both ends inclusive.
            // A missing profile or product list gives false.
            var now = DateTimeOffset.Now;
            return userManager.UserProfile?.Products?.Any(p => p.ContentCodename == programCodename && p.DateFrom <= now && p.DateTo >= now) == true;
        }

        private PermissionResponse CheckPackagePermission(bool isFreeAccess, IList<string> productCodenames, bool isRegionRestrictionEnabled,
            List<TileRegionRestrictionDataModel> regionRestrictions, bool isBlackouted)
        {
            // Stream availability is always true on this path, and the region is checked only when
            // the tile enables restrictions.
            var permissions = new PermissionResponse
            {
                HasPlayableStream = true,
                IsBlackouted = isBlackouted,
                IsAllowedInRegion = !isRegionRestrictionEnabled || IsRegionAllowed(regionRestrictions)
            };

            if (isFreeAccess)
            {
                // Free for every user, logged in or not.
                permissions.IsAllowedInPackage = true;
                permissions.IsPlayAvailable = true;
            }
            else
            {
                var userProducts = ActiveProductCodenames();
                // Access needs at least one codename shared by the user's active products and the
                // tile's products. A tile with no product list is allowed only when it is free.
                permissions.IsAllowedInPackage = userProducts.Intersect(productCodenames ?? new List<string>()).Any();
                // For a guest this is always true, because HasPlayableStream was set to true
                // above.
                permissions.IsPlayAvailable = userManager.IsLoggedIn ? permissions.IsAllowedInPackage : permissions.HasPlayableStream;
            }

            permissions.CanPlay = permissions.IsAllowedInPackage && permissions.IsAllowedInRegion && !isBlackouted;
            return permissions;
        }

        private PermissionResponse CheckProgrammePermission(IEpgAssetPermissionModel programme, ChannelStatusResponse channelStatus)
        {
            // An unknown channel status is taken as having a playable stream.
            var permissions = new PermissionResponse
            {
                HasPlayableStream = channelStatus?.HasPlayableStream ?? true,
                IsBlackouted = programme.IsBlackouted,
                IsAllowedInRegion = !programme.IsRegionRestrictionEnabled || IsRegionAllowed(programme.RegionRestrictions),
                // A programme of an unpublished channel is not sold in packages.
                IsAllowedInPackage = channelStatus?.IsAllowedInPackage == true || !programme.IsChannelPublished
            };

            var timeAllowed = IsProgrammeTimeAllowed(programme.Start, programme.Stop, programme.IsCatchupEnabled,
                programme.CatchupAvailableFrom, programme.CatchupAvailableTo);
            // Example: a past programme with catch-up off gives timeAllowed false, so CanPlay is
            // false even when the programme is free or in the package.
            permissions.CanPlay = timeAllowed && (programme.IsFreeAccess || permissions.IsAllowedInPackage)
                && permissions.IsAllowedInRegion && !programme.IsBlackouted;
            permissions.IsPlayAvailable = userManager.IsLoggedIn ? permissions.CanPlay : permissions.HasPlayableStream;
            return permissions;
        }

        /// <summary>
        /// A running programme can be played; a past one only with catch-up, inside its catch-up
        /// window when it has one; a future one not yet.
        /// </summary>
        private static bool IsProgrammeTimeAllowed(DateTimeOffset start, DateTimeOffset stop, bool isCatchupEnabled,
            DateTimeOffset? catchupFrom, DateTimeOffset? catchupTo)
        {
            var now = DateTimeOffset.Now;
            // Example: start 20:00 and stop 21:00. At now 19:00 the result is false, at 20:30 it
            // is true, and at 22:00 it is true only with catch-up enabled and now inside any given
            // window.
            if (start > now)
            {
                return false;
            }

            if (stop > now)
            {
                return true;
            }

            // A null window end counts as open, and both ends are inclusive.
            return isCatchupEnabled && (catchupFrom == null || catchupFrom <= now) && (catchupTo == null || catchupTo >= now);
        }

        private static bool IsProgramme(AssetType assetType)
        {
            // Live, past and future programme types all count, so a future programme still reaches
            // the channel lookup and is then refused by the time check.
            return assetType == AssetType.EpgLive || assetType == AssetType.EpgPast || assetType == AssetType.EpgFuture;
        }

        private bool IsRegionAllowed(List<TileRegionRestrictionDataModel> regionRestrictions)
        {
            // The tile's restrictions are mapped to the region manager's model, and a null list is
            // passed on as an empty one.
            var restrictions = (regionRestrictions ?? new List<TileRegionRestrictionDataModel>())
                .Select(r => new TileRegionRestriction { Name = r.Name, Codename = r.Codename })
                .ToList();
            return regionManager.IsRegionAllowed(restrictions);
        }

        private List<string> ActiveProductCodenames()
        {
            var now = DateTimeOffset.Now;
            // A missing profile gives an empty list, so the package check then passes nothing but
            // free content.
            return userManager.UserProfile?.Products
                ?.Where(p => p.DateFrom <= now && p.DateTo >= now)
                .Select(p => p.ProductCodename)
                .ToList() ?? new List<string>();
        }

        private async Task<CheckContentRightsResponse> CheckContentRightsAsync(string contentCodename)
        {
            // The request carries the current token and the device's platform codename along with
            // the content id.
            var response = await transactionApiService.CheckContentRightsAsync(new CheckContentRightsArgs
            {
                ContentCodename = contentCodename,
                Token = tokenManager.Token,
                PlatformCodename = devicePlatform.PlatformCodename
            });

            var rights = response?.ApiResponse;
            // Only a response whose Result reports success is returned. Anything else, including a
            // null response, becomes null for the callers.
            return rights?.Result?.Success == true ? rights : null;
        }
    }
}
