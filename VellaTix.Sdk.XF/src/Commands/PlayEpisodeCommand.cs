/*
 * Plays an episode by handing it to the PlayEpisodeCommand of the SeriesAssetViewModel controller
 * obtained from the navigation service.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;

namespace VellaTix.Sdk.XF.Commands
{
    public class PlayEpisodeCommand : BaseCommand<AssetLiveData>
    {
        private readonly INavigationService navigationService;

        public PlayEpisodeCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override void Execute(AssetLiveData assetLiveData)
        {
            // When GetController returns null the tap is ignored instead of throwing.
            navigationService.GetController<SeriesAssetViewModel>()?.PlayEpisodeCommand.Execute(assetLiveData);
        }
    }
}
