 /*
  * Keeps the user's favourites playlist in the shared app data and syncs it with the playlist API.
  * A read fetches page 1 of the "favourites" playlist, then fetches any further pages
  * concurrently. It caches the merged list with a flag that later reads use to skip the network.
  * Adding an item forces a reload of that cache, while removing one only edits the cached list in
  * place. Favourite tiles are built separately by the tile factory, with each tile's layout looked
  * up in a caller-supplied map.
  */
 using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using Dordenor.Video.Contracts.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using RemoveMediaContentPlaylistArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.RemoveMediaContentPlaylistArgs;
using SetMediaContentsArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.SetMediaContentsArgs;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class FavoritesContentManager : IFavoritesContentManager
    {
        private readonly IBelberelPlaylistApiService belberelPlaylistApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        private readonly ITileModelFactory tileModelFactory;
        /// <summary>
        /// Page size sent with every page request, so the total page count reported by the first
        /// response is relative to this limit.
        /// </summary>
        private const int favortitesLimit = 100;
        public FavoritesContentManager(IBelberelPlaylistApiService belberelPlaylistApiService, IResponseHandler responseHandler, IAppDataContainer<CalleLinAppData> appDataContainer, ITileModelFactory tileModelFactory)
        {
            this.belberelPlaylistApiService = belberelPlaylistApiService;
            this.responseHandler = responseHandler;
            this.appDataContainer = appDataContainer;
            this.tileModelFactory = tileModelFactory;
        }

        public async Task<List<PlaylistMediaContentResult>> GetContentListAsync(bool forceReload = false)
        {
            // The config is created on first use so the reads and writes below can dereference it.
            if (appDataContainer.Data.Favorites == null)
            {
                appDataContainer.Data.Favorites = new Abstractions.Data.FavoritesConfig();
            }
            // The cached list is returned as is unless forceReload is set. A partial or failed
            // load leaves the flag false, so the next call fetches again.
            if (!forceReload && appDataContainer.Data.Favorites.AreFavoritesDownloaded)
            {
                return appDataContainer.Data.Favorites.Favorites;
            }
            var response = await GetFavoritesResultsInternalAsync();
            if (response.StatusCode != RequestStatusCode.Ok || response.ApiResponse == null)
            {
                // On a failed first page the cached list is emptied and AreFavoritesDownloaded is
                // cleared, so a failure never leaves the cache marked as loaded.
                appDataContainer.Data.Favorites.Favorites.Clear();
                appDataContainer.Data.Favorites.AreFavoritesDownloaded = false;
                return appDataContainer.Data.Favorites.Favorites;
            }
            var contentList = response.ApiResponse.MediaContents ?? new List<PlaylistMediaContentResult>();
            // With no pagination data totalPages is 0, so only the first page's items are used and
            // the list is marked downloaded.
            int totalPages = response.ApiResponse?.MediaContentsPagination?.TotalPages ?? 0;
            var allPagesLoaded = true;
            if (totalPages > 1)
            {
                var parallelTasks = new ParallelTaskService();
                var tasks = new List<Task<ApiResponseWrapper<GetPlaylistMediaContentsResponse>>>();
                // Pages 2 to N are all started before any is awaited. If the first response
                // reports 3 total pages, that is two requests, for pages 2 and 3.
                for (int i = 2; i <= totalPages; i++)
                {
                    var task = GetFavoritesResultsInternalAsync(i);
                    tasks.Add(task);
                    parallelTasks.AddTask(task);
                }
                await parallelTasks.WaitForAllAsync();
                // Results are merged in the order of the tasks list, so items keep page order
                // whatever order the requests finish in.
                foreach (var task in tasks)
                {
                    // A page with no response or no media contents is skipped, and the cached list
                    // is then not marked as downloaded.
                    if (task.IsCompleted && task.Result != null && task.Result.StatusCode == RequestStatusCode.Ok)
                    {
                        if (task.Result.ApiResponse?.MediaContents is not null)
                        {
                            contentList.AddRange(task.Result.ApiResponse.MediaContents);
                        }
                        else
                        {
                            allPagesLoaded = false;
                        }
                    }
                    else
                    {
                        allPagesLoaded = false;
                    }
                }
            }
            // The merged list replaces the cache even when some pages failed; only the flag
            // records that it is incomplete.
            appDataContainer.Data.Favorites.AreFavoritesDownloaded = allPagesLoaded;
            appDataContainer.Data.Favorites.Favorites = contentList;
            return contentList;
        }

        public async Task<List<PlaylistMediaContentResult>> GetContentListAsync(string contentType, bool forceReload = false)
        {
            var favorites = await GetContentListAsync(forceReload);
            // Filtering uses exact, case-sensitive string equality on ContentType over the cached
            // or freshly loaded list.
            return favorites.Where(f => f.ContentType == contentType).ToList();
        }

        public async Task<IEnumerable<IBaseTileModel>> GetFavoritesTilesAsync(IEnumerable<Dordenor.Belberel.Tiles.Messages.RecommendationTileResult>? tiles,
             IDictionary<string, string> layoutMap)
        {
            var models = Enumerable.Empty<IBaseTileModel>();
            // Tiles are sorted by OrderNumber and paired with a layout. The Select is lazy, so
            // GetLayoutKind runs when the factory enumerates the pairs. Null tiles skip the
            // factory and yield an empty sequence.
            var modelTypes = tiles?.OrderBy(t => t.OrderNumber).Select(t => new TileIdTypePair(t.Id, t.Type, GetLayoutKind(t.Type, layoutMap)));
            if (modelTypes != null)
            {
                models = await tileModelFactory.CreateTileModelsAsync(modelTypes);
            }
            return models!;
        }

        public async Task<bool> AddToFavoritesListAsync(string contentCodename, Action errorAction)
        {
            var returnValue = false;
            var response = await belberelPlaylistApiService.AddMediaContentAsync(
                new AddMediaContentPlaylistArgs()
                {
                    ContentEntityId = new Dordenor.Common.EntityIdentifier() { Codename = contentCodename },
                    PlaylistCodename = "favourites"
                });
            // returnValue becomes true only through the success callback given to the handler; the
            // error callback just forwards to errorAction.
            await responseHandler.HandleAsync(response, () => returnValue = true, () => errorAction?.Invoke());
            // On success the cache is force-reloaded so it contains the new item. On failure the
            // cached list is kept, unless it was never fully downloaded.
            await GetContentListAsync(returnValue);
            return returnValue;
        }

        public async Task<bool> DeleteFromFavoritesListAsync(string contentCodename, Action errorAction)
        {
            var returnValue = false;
            var response = await belberelPlaylistApiService.RemoveMediaContentAsync(
                new RemoveMediaContentPlaylistArgs()
                {
                    ContentEntityId = new Dordenor.Common.EntityIdentifier() { Codename = contentCodename },
                    PlaylistCodename = "favourites"
                });
            await responseHandler.HandleAsync(response, () =>
            {
                returnValue = true;
                // Removal edits the cached list locally instead of refetching, and only the first
                // entry with a matching codename is removed. The downloaded flag is left
                // unchanged.
                var favourite = appDataContainer.Data.Favorites.Favorites.FirstOrDefault(c => c.Codename == contentCodename);
                if (favourite is not null)
                {
                    appDataContainer.Data.Favorites.Favorites.Remove(favourite);
                }
            }, () => errorAction?.Invoke());
            return returnValue;
        }

        public async Task<bool> IsFavoriteAssetAsync(string assetCodename)
        {
            // Only favourites whose ContentType is "vod" are checked, and the cached list is used
            // whenever it is marked downloaded.
            var favoritesContent = await GetContentListAsync("vod");
            var favoriteContent = favoritesContent?.FirstOrDefault(x => x.Codename == assetCodename);
            return favoriteContent != null;
        }

        private async Task<ApiResponseWrapper<GetPlaylistMediaContentsResponse>> GetFavoritesResultsInternalAsync(int pageNumber = 1)
        {
            // Every request targets the "favourites" playlist with the fixed page size; the page
            // number defaults to 1.
            return await belberelPlaylistApiService.GetPlaylistMediaContentsAsync(new GetPlaylistMediaContentsArgs
            {
                Page = pageNumber,
                Limit = favortitesLimit,
                PlaylistCodename = "favourites"
            });
        }

        private string GetLayoutKind(string tileType, IDictionary<string, string> layoutMap)
        {
            // A null or empty map falls back to the fixed "recommended-vod-asset" layout.
            if (layoutMap?.Any() !=true)
            {
                return "recommended-vod-asset";
            }
            if (!layoutMap.TryGetValue(tileType, out var layout))
            {
                // An unknown tile type takes the value of the map's first enumerated entry. For a
                // map holding only "hero" mapped to "wide", the type "promo" gets "wide".
                layout = layoutMap.FirstOrDefault().Value;
            }
            return layout;
        }
    }
}
