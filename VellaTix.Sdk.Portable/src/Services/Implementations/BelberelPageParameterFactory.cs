using Dordenor.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Builds navigation models of the BelberelNavigationModel type, carrying only the asset Id.
    /// </summary>
    public class BelberelPageParameterFactory : IPageParameterFactory
    {
        public NavigationModel PrepareNavigationModel(IPlayAssetModel playAssetModel)
        {
            return new BelberelNavigationModel(playAssetModel.Id);
        }
    }
}
