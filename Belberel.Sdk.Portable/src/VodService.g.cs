using Dordenor.Sdk.Abstractions.Models;
using Dordenor.Sdk.Abstractions.Tiles;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Belberel.Vod.Tiles.Messages;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class VodService : IVodService
    {
        #region Fields

        readonly IFavoritesContentManager favoritesContentManager;
        readonly IResponseHandler responseHandler;
        readonly ITileModelFactory tileModelFactory;
        readonly IVodTileApiService vodTileApiService;

        #endregion

        #region Ctors

        public VodService(
                IFavoritesContentManager favoritesContentManager,
                IVodTileApiService vodTileApiService,
                IResponseHandler responseHandler,
                ITileModelFactory tileModelFactory
            )
        {
            this.favoritesContentManager = favoritesContentManager;
            this.responseHandler = responseHandler;
            this.tileModelFactory = tileModelFactory;
            this.vodTileApiService = vodTileApiService;
        }

        #endregion

        #region IVodService

        public async Task<List<IBaseTileModel>> GetVodsAsync(
            string layoutKind,
            int page,
            int limit,
            bool isPurchased = false,
            ProductType? productType = null,
            List<SortInfo> sortInfo = null,
            List<string> orCategoryCodenames = null,
            List<string> andCategoryCodenames = null,
            List<string> orCollectionCodenames = null,
            string productCodename = null)
        {
            List<IBaseTileModel> vods = new List<IBaseTileModel>();

            var args = new FilterVodTilesArgs
            {
                AndCategoryCodenames = andCategoryCodenames,
                IsPurchased = isPurchased,
                Limit = limit,
                OrCategoryCodenames = orCategoryCodenames,
                OrCollectionCodenames = orCollectionCodenames,
                Page = page,
                ProductType = productType,
                Sort = sortInfo,
                ProductCodename = productCodename
            };

            var response = await this.vodTileApiService.FilterVodTilesAsync(args);

            await this.responseHandler.HandleAsync(response, async () =>
            {
                var apiResponse = response.ApiResponse;
                var tiles = apiResponse.Tiles;

                var vodTileModels = await tileModelFactory.CreateTileModelsAsync(tiles.Select(t => new TileIdTypePair(t.Id, t.Type, layoutKind))).ConfigureAwait(false);

                vods = vodTileModels.ToList();
            });

            return vods;
        }

        public async Task<List<IBaseTileModel>> GetFavoriteVodsAsync(string layoutKind)
        {
            var favorites = await this.favoritesContentManager.GetContentListAsync("vod", true);
            var tilePairs = favorites?.Select(t => new TileIdTypePair(t.TileId, "vod", layoutKind));
            return (await this.tileModelFactory.CreateTileModelsAsync(tilePairs).ConfigureAwait(false)).ToList();
        }

        #endregion
    }
}
