/*
 * Service contract with one operation: clearing cached data for a single user, identified by id.
 */
namespace Dordenor.Belberel.Vod.Tiles
{
    public interface IVodTilesService
    {
        void ClearUserCache(int userId);
    }
}
