/*
 * Plays an additional video by forwarding it to the current screen's WatchAdditionalVideosCommand;
 * when the current controller is not a BaseAssetViewModel, nothing happens.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;

namespace VellaTix.Sdk.XF.Commands
{
    public class PlayAdditionalVideoCommand : BaseCommand<AdditionalVideoLiveData>
    {
        private readonly INavigationService navigationService;

        public PlayAdditionalVideoCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override void Execute(AdditionalVideoLiveData additionalVideoLiveData)
        {
            // The pattern both tests and binds the type, so a null CurrentController also takes
            // the no-op path.
            if (navigationService.CurrentController is BaseAssetViewModel baseAssetViewModel)
            {
                baseAssetViewModel.WatchAdditionalVideosCommand
                    .Execute(additionalVideoLiveData);
            }
        }
    }
}
