/*
 * Checks whether a paused live asset has ended, then handles or plays the asset that became
 * catch-up.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerCatchupService
    {
        bool HasLiveAssetEnded(VideoType videoType, string pausedAssetModelId);
        Task HandleCatchupAssetAsync(PlayerModel playerModel, string catchupAssetId);
        Task PlayAssetThatBecameCatchupAsync(string assetId);
    }
}
