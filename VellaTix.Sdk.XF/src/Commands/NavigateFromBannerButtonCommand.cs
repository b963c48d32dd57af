/*
 * Command for a banner's button: an absolute ButtonUrl opens in the device browser, and otherwise
 * the tap falls back to the shared banner routing in HandleAsync.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.XF.Commands
{
    public class NavigateFromBannerButtonCommand : NavigateFromBannerAbstractCommand
    {
        public NavigateFromBannerButtonCommand(IAnalyticsService analyticsService,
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
        /// ButtonUrl takes priority over every banner target; a blank or relative ButtonUrl falls
        /// through to HandleAsync, which may still open LinkUrl or navigate in the app. A null
        /// BannerLiveData skips the URL check through the null-conditional and ends in
        /// HandleAsync's early return.
        /// </summary>
        public async override Task ExecuteAsync(AssetLiveData banner)
        {
            if (!string.IsNullOrWhiteSpace(banner.BannerLiveData?.ButtonUrl)
                && Uri.TryCreate(banner.BannerLiveData.ButtonUrl, UriKind.Absolute, out var uri))
            {
                await externalLinksService.OpenDeviceBrowserScreenAsync(uri, string.Empty);
                return;
            }

            await HandleAsync(banner);
        }

        /// <summary>
        /// Enabled only when the banner exists and ButtonEnabled is true; a null model or null
        /// banner yields false rather than throwing.
        /// </summary>
        public override bool CanExecute(AssetLiveData model)
        {
            return model?.BannerLiveData?.ButtonEnabled ?? false;
        }
    }
}
