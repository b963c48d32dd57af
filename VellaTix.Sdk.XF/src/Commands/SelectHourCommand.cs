/*
 * Applies a chosen hour to the TV guide by hours. When the current controller is a
 * TvGuideByHoursViewModel, it clears the prime-time selection and reloads the guide for the chosen
 * hour. A null model or any other controller does nothing.
 */
#nullable enable
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;
using System.Windows.Input;
using HourMinuteModel = VellaTix.Sdk.Portable.Models.HourMinuteModel;

namespace VellaTix.Sdk.XF.Commands
{
    public class SelectHourCommand : AsyncCommand<HourMinuteModel?>, ICommand
    {
        private readonly INavigationService navigationService;

        public SelectHourCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override async Task ExecuteAsync(HourMinuteModel? hourMinuteModel)
        {
            if (hourMinuteModel is not null &&
                this.navigationService.CurrentController is TvGuideByHoursViewModel vm)
            {
                vm.DeselectPrimeTime();

                // DeselectPrimeTime runs on the calling thread first. The update then gets a new
                // HourMinuteModel built from the selection and runs on a thread-pool task, and the
                // await does not resume on the caller's context.
                var copy = new HourMinuteModel(hourMinuteModel);
                await Task.Run(() =>
                    vm.UpdateTvGuideAsync(null, null, copy)).ConfigureAwait(false);
            }
        }
    }
}
