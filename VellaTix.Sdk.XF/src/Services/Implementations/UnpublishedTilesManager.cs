/*
 * Decides whether a tile has passed its publish end date by comparing that date with the server
 * clock rather than the device clock.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class UnpublishedTilesManager: IUnpublishedTilesManager
    {
        private readonly IServerTime serverTime;
        public UnpublishedTilesManager(IServerTime serverTime)
        {
            this.serverTime = serverTime;
        }

        public bool CheckIfTileUnpublished(AssetLiveData tile)
        {
            // A tile with no end date is never unpublished; one whose end date equals the server's
            // current time already counts as unpublished.
            if (tile.EndPublishDate.HasValue)
                return tile.EndPublishDate.Value <= serverTime.Now;
            else
                return false;
        }
    }
}
