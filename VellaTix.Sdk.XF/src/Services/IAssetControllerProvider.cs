/*
 * Provides an IAssetController for an asset, given the hosting BaseContentPage and the asset's
 * AssetLiveData.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Pages;

namespace VellaTix.Sdk.XF.Services
{
    public interface IAssetControllerProvider
    {
        IAssetController GetAssetController(BaseContentPage context, AssetLiveData id);
    }
}
