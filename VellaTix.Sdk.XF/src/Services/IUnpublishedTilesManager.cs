/*
 * Returns whether a given AssetLiveData tile is unpublished.
 */
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.XF.Services
{
    public interface IUnpublishedTilesManager
    {
        bool CheckIfTileUnpublished(AssetLiveData tile);
    }
}
