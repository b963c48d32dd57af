/*
 * Navigates asynchronously to an asset, given either a string or a BelberelNavigationModel.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface IAssetNavigationService
    {
        Task NavigateAsync(string assetLiveData);

        Task NavigateAsync(VellaTix.Sdk.Abstractions.Models.BelberelNavigationModel navigationModel);
    }
}
