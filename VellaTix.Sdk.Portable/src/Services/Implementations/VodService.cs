/*
 * Loads VOD and series tiles from the tiles API using filter and paging options, and turns the
 * returned ids into tile models for a given layout through the tile model factory. It can also
 * build models for the user's favorite VOD content. Paging state lives in the caller's
 * PaginationModel. Its Limit and NextPage feed the request, and the same model is updated from the
 * response inside the callback given to the response handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Belberel.Tiles.Messages.AdvancedFilters;
using Dordenor.Video.Contracts.Messages;
using FilterTilesV2Args = VellaTix.Sdk.Abstractions.Contracts.Messages.FilterTilesV2Args;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class VodService : IVodService
    {
        private readonly IFavoritesContentManager favoritesContentManager;
        private readonly IResponseHandler responseHandler;
        private readonly ITileModelFactory tileModelFactory;
        private readonly ITilesApiService tilesApiService;

        public VodService(
            IFavoritesContentManager favoritesContentManager,
            IResponseHandler responseHandler,
            ITileModelFactory tileModelFactory,
            ITilesApiService tilesApiService)
        {
            this.favoritesContentManager = favoritesContentManager;
            this.responseHandler = responseHandler;
            this.tileModelFactory = tileModelFactory;
            this.tilesApiService = tilesApiService;
        }

        public async Task<List<IBaseTileModel>> GetVodsAsync(
            string layoutKind,
            PaginationModel paginationModel,
            bool isPurchased = false,
            ProductType? productType = null,
            List<SortInfo> sortInfo = null,
            List<string> orCategoryCodenames = null,
            List<string> andCategoryCodenames = null,
            List<string> orCollectionCodenames = null,
            string productCodename = null,
            IEnumerable<AdvancedFilterInfo> advancedFilters = null)
        {
            // Stays null unless the handler callback assigns it, in which case an empty list is
            // returned at the end.
            IList<IBaseTileModel> vods = null;

            // Null filter lists are passed through unchanged rather than replaced with empty
            // lists.
            var filterTilesV2Args = new FilterTilesV2Args
            {
                AndCategoryCodenames = andCategoryCodenames,
                IsPurchased = isPurchased,
                Limit = paginationModel.Limit,
                OrCategoryCodenames = orCategoryCodenames,
                OrCollectionCodenames = orCollectionCodenames,
                OrProductCodenames = !string.IsNullOrEmpty(productCodename)
                    ? new List<string> { productCodename }
                    : null,
                Page = paginationModel.NextPage,
                ProductType = productType,
                Sort = sortInfo,
                AdvancedFilters = advancedFilters,
                TileTypes = new List<string>
                {
                    "vod",
                    "ser",
                },
            };

            var response = await tilesApiService.FilterTilesAsync(filterTilesV2Args)
                .ConfigureAwait(false);

            await responseHandler.HandleAsync(response, async () =>
            {
                // Paging is advanced from the response before the models are built, so the next
                // call asks for the following page.
                paginationModel.Update(response.ApiResponse.Pagination);

                // Every returned tile is paired with the requested layoutKind, so all models are
                // built for that one layout.
                var tileIdWithTypes = response.ApiResponse.Tiles.Select(t =>
                    new TileIdTypePair(t.Id, t.Type, layoutKind));

                vods = await tileModelFactory.CreateTileModelsAsync(tileIdWithTypes)
                    .ConfigureAwait(false);
            }).ConfigureAwait(false);

            return vods?.ToList() ?? new List<IBaseTileModel>();
        }

        public async Task<List<IBaseTileModel>> GetFavoriteVodsAsync(string layoutKind)
        {
            var favoriteGames = await favoritesContentManager
                .GetContentListAsync("vod")
                .ConfigureAwait(false);

            // If the content list is null, the null-conditional makes tileIdWithTypes null, and
            // that null is what the factory receives.
            var tileIdWithTypes = favoriteGames?
                .Select(t => new TileIdTypePair(t.TileId, "vod", layoutKind));

            var vods = await tileModelFactory
                .CreateTileModelsAsync(tileIdWithTypes)
                .ConfigureAwait(false);

            return vods.ToList();
        }
    }
}
