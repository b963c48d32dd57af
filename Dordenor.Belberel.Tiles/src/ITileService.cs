/*
 * Tile lookups by filter, id, codename or origin entity, plus recommendations, categories, series
 * details and episodes to play, along with cache clearing and cache time queries.
 */
using Dordenor.Belberel.Tiles.Contracts.Messages;
using Dordenor.Belberel.Tiles.Messages;

namespace Dordenor.Belberel.Tiles
{
    public interface ITileService
    {
        GetTilesResponse GetTiles(GetTilesArgs args);

        GetTileResponse GetTileById(GetTileByIdArgs args);

        GetTileResponse GetTileByCodename(GetTileByCodenameArgs args);

        GetRecommendationTilesResponse GetRecommendationTiles(GetRecommendationTilesArgs args);

        /// <summary>
        /// Invalidates cached data for one tile id; the next method targets a user's recommendation
        /// cache by user id.
        /// </summary>
        void ClearTileCache(string tileId);

        void ClearUserRecommendationTilesCache(int userId);

        GetTilesResponse GetTilesByOriginEntityId(GetTilesByOriginEntityIdArgs args);

        GetCategoriesResponse GetCategories(GetCategoriesArgs args);

        GetSeriesDetailsResponse GetSeriesDetails(GetSeriesDetailsArgs args);

        GetEpisodesToPlayForSeriesResponse GetEpisodesToPlayForSeries(GetEpisodesToPlayForSeriesArgs args);

        /// <summary>
        /// Gives a cache duration in seconds for a tile type string.
        /// </summary>
        int GetTileCacheTimeInSeconds(string type);
    }
}
