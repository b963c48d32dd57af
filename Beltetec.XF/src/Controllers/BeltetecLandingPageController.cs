/*
 * Specializes the SDK landing page controller for this app: every injected service goes unchanged
 * to the base constructor, and only the key used to look up landing-page CMS content is replaced.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;
using IBannersService = VellaTix.Sdk.Portable.Repositories.IBannersService;

namespace Beltetec.XF.Controllers;

public class BeltetecLandingPageController : LandingPageController
{
    public BeltetecLandingPageController(
        IBannersService bannersService,
        ICmsApiService cmsApiService,
        IExternalLinksService externalLinksService,
        IConfigurationContainer<TalladexSdkConfiguration> talladexConfigurationContainer,
        ILocalizationService localizationService,
        INavigationService navigationService,
        IResponseHandler responseHandler,
        IScreenDimensionsManager screenDimensionsManager,
        ISettingsManager settingsManager,
        IAccountViewsService accountViewsService)
        : base(
            bannersService,
            cmsApiService,
            externalLinksService,
            talladexConfigurationContainer,
            localizationService,
            navigationService,
            responseHandler,
            screenDimensionsManager,
            settingsManager,
            accountViewsService)
    {
    }

    /// <summary>
    /// The key is a format pattern with one {0} placeholder rather than a finished key, so only the
    /// text around the placeholder is set here.
    /// </summary>
    protected override string CmsCategoryKey => "landingpageguest-{0}";
}
