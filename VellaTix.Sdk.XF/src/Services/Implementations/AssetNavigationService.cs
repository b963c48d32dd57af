using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Opens an asset (programme, title or series) by its id on the configured asset page.
    /// </summary>
    public class AssetNavigationService : IAssetNavigationService
    {
        private readonly INavigationService navigationService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;

        public AssetNavigationService(INavigationService navigationService, IConfigurationContainer<TalladexSdkConfiguration> configurationContainer)
        {
            this.navigationService = navigationService;
            this.configurationContainer = configurationContainer;
        }

        public Task NavigateAsync(string assetLiveData) =>
            navigationService.NavigationPages.NavigateToAsync(configurationContainer.Configuration.DefaultAssetPageKey, assetLiveData);

        /// <summary>
        /// Opens the asset page with the navigation model (asset id, auto-play, PIN already asked).
        /// </summary>
        public Task NavigateAsync(VellaTix.Sdk.Abstractions.Models.BelberelNavigationModel navigationModel) =>
            navigationService.NavigationPages.NavigateToAsync(configurationContainer.Configuration.DefaultAssetPageKey, navigationModel);
    }
}
