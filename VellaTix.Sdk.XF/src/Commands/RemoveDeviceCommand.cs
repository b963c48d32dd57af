/*
 * Removes a device by id by handing the id to DevicesListController, when that controller is the
 * current navigation controller. Null, empty or whitespace-only ids, or any other current
 * controller, make the command do nothing.
 */
#nullable enable
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using System.Windows.Input;

namespace VellaTix.Sdk.XF.Commands
{
    public class RemoveDeviceCommand : AsyncCommand<string>, ICommand
    {
        private readonly INavigationService navigationService;

        public RemoveDeviceCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override async Task ExecuteAsync(string parameter)
        {
            var deviceId = parameter;

            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return;
            }

            if (this.navigationService.CurrentController is DevicesListController controller)
            {
                await controller.RemoveDeviceAsync(deviceId);
            }
        }

    }
}
