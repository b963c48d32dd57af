/*
 * Builds a plain NavigationModel from the asset Id alone, unlike the Belberel factory, which
 * returns its own navigation model type.
 */
using Dordenor.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PageParameterFactory : IPageParameterFactory
    {
        public NavigationModel PrepareNavigationModel(IPlayAssetModel playAssetModel)
        {
            return new NavigationModel(playAssetModel.Id);
        }
    }
}
