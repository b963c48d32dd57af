/*
 * Declares how to fetch similar tiles for a tile id, either by layout kind or by asset type plus a
 * VOD-collection flag. It also declares how to update those tiles' progress (synchronously) and
 * their visibility (asynchronously).
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ISimilarAssetsService
    {
        Task<IList<IBaseTileModel>> GetSimilarTilesForAssetAsync(
            string tileId, string layoutKind, int numberOfTiles);

        Task<IList<IBaseTileModel>> GetSimilarTilesForAssetAsync(
            string tileId, AssetType assetType, bool isInVodsCollection, int numberOfTiles);

        void UpdateSimilarAssetsProgress(IEnumerable<IBaseTileModel> similarTiles);

        Task UpdateAssetsVisibilityAsync(IEnumerable<IBaseTileModel> similarTiles);
    }
}
