/*
 * Declares asynchronous favorites operations: reading the list as playlist results, optionally
 * filtered by a content type string and with a reload flag; mapping recommendation tiles through a
 * layout map; and adding, deleting and checking by codename.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Video.Contracts.Messages;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IFavoritesContentManager
    {
        Task<List<PlaylistMediaContentResult>> GetContentListAsync(bool forceReload = false);
        Task<List<PlaylistMediaContentResult>> GetContentListAsync(string contentType, bool forceReload = false);
        Task<IEnumerable<IBaseTileModel>> GetFavoritesTilesAsync(
            IEnumerable<RecommendationTileResult> tiles, IDictionary<string, string> layoutMap);
        /// <summary>
        /// Both mutators return a bool task and take an Action to run on error.
        /// </summary>
        Task<bool> AddToFavoritesListAsync(string contentCodename, Action errorAction);
        Task<bool> DeleteFromFavoritesListAsync(string contentCodename, Action errorAction);
        Task<bool> IsFavoriteAssetAsync(string assetCodename);
    }
}
