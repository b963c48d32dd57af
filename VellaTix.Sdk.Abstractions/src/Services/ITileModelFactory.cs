using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Tiles;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Enable to build tile models adequate to passed type - base, EPG or assetComponentTile.
    /// Built models are being initialized with additional data based on their kind.
    /// </summary>
    public interface ITileModelFactory
    {
        /// <summary>
        /// Gets base tiles for passed pairs of ids and tile types. 
        /// Builds TileModels for these tiles.
        /// </summary>
        /// <param name="tilesInfo">id - type pairs to get information about.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>tile models list</returns>
        Task<IList<IBaseTileModel>> CreateTileModelsAsync(
            IEnumerable<TileIdTypePair> tilesInfo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Builds TileModels.
        /// </summary>
        /// <param name="baseTileDataModels">Objects containing data from API containing tile</param>
        /// <param name="layoutKind">layout kind</param>
        /// <returns>tile models list</returns>
        IList<IBaseTileModel> CreateTileModels(
            IEnumerable<BaseTileDataModel> baseTileDataModels, string layoutKind);
    }
}
