using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.ViewModels;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The view model of an asset page, by the kind of asset: a series, a VOD title or a
    /// programme of the guide. It lives in the page's own scope.
    /// </summary>
    public class AssetControllerProvider : IAssetControllerProvider
    {
        public IAssetController GetAssetController(BaseContentPage context, AssetLiveData id)
        {
            var scope = context.PageActions.Scope;

            switch (id?.AssetType)
            {
                case AssetType.Series:
                    return (IAssetController)scope.Resolve<SeriesAssetViewModel>();
                case AssetType.Vod:
                    return scope.Resolve<VodAssetViewModel>();
                default:
                    return scope.Resolve<EpgAssetViewModel>();
            }
        }
    }
}
