using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// After the too-many-devices alert, "go to settings" opens the user's devices list, where a
    /// device can be removed.
    /// </summary>
    public class AlertOnDevicesLimitExceededHandler : IAlertOnDevicesLimitExceededHandler
    {
        private readonly INavigationService navigationService;

        public AlertOnDevicesLimitExceededHandler(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public Task HandleAsync() => navigationService.NavigationPages.NavigateToAsync("DevicesList");
    }
}
