/*
 * Hands callers the iOS settings master-detail page, fetched from the navigation service, so they
 * need no direct dependency on navigation.
 */
using VellaTix.Sdk.XF.Pages;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class MasterDetailPageiOSService : IMasterDetailPageiOSService
    {
        private readonly INavigationService navigationService;

        public MasterDetailPageiOSService(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public SettingsMasterDetailIosPage GetMasterDetailPage()
        {
            return navigationService.GetPage<SettingsMasterDetailIosPage>();
        }
    }
}
