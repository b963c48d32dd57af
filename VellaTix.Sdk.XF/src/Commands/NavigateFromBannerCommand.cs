/*
 * Command for a tap on the banner itself, passing the asset straight to the shared routing in
 * HandleAsync with no extra checks.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Services;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Commands
{
    public class NavigateFromBannerCommand : NavigateFromBannerAbstractCommand
    {
        public NavigateFromBannerCommand(IAnalyticsService analyticsService,
                                         IAssetNavigationService assetNavigationService,
                                         IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
                                         IExternalLinksService externalLinksService,
                                         INavigationService navigationService,
                                         ITabbedPageManager tabbedPageManager,
                                         ISettingsManager settingsManager) : base(analyticsService,
                                                                                  assetNavigationService,
                                                                                  configurationContainer,
                                                                                  externalLinksService,
                                                                                  navigationService,
                                                                                  tabbedPageManager,
                                                                                  settingsManager)
        {
        }

        /// <summary>
        /// Unlike the button command, no ButtonUrl is consulted, so only the banner's own targets
        /// decide where the tap leads.
        /// </summary>
        public async override Task ExecuteAsync(AssetLiveData model)
        {
            await HandleAsync(model);
        }

        /// <summary>
        /// Any non-null asset enables the command, even one whose BannerLiveData is null; that case
        /// reaches HandleAsync, which calls Logger.Break and returns without navigating.
        /// </summary>
        public override bool CanExecute(AssetLiveData model)
        {
            return !(model is null);
        }
    }
}
