/*
 * Contract for Now-on-TV tiles: loading them for a mobile layout kind with an optional forced
 * reload, updating progress or clearing status for a list of NowOnTvTileModel channels, and
 * grouping tiles into a lookup keyed by NowOnTvTileType.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models.Tiles;
using VellaTix.Sdk.Portable.Services.Implementations;

namespace VellaTix.Sdk.Portable.Services
{
    public interface INowOnTvTilesService
    {
        Task<IEnumerable<IEpgAssetPermissionModel>> GetNowOnTvTilesAsync<T>(string mobileLayoutKind, bool forceReload) where T : IBaseTileModel;

        Task<IEnumerable<IBaseChannelData>> UpdateProgressAsync(IEnumerable<NowOnTvTileModel> channelList);

        void ClearChannelStatus(IEnumerable<NowOnTvTileModel> channelList);

        ILookup<NowOnTvTileType, IEpgAssetPermissionModel> GroupTilesByFavorite(IEnumerable<IEpgAssetPermissionModel> tiles);
    }
}
