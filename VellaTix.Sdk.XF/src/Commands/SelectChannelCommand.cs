using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// A channel tapped in the channel strip of a channel's schedule (TvGuideChannelCell) shows that
    /// channel's schedule of the day shown, as ChannelController's SelectChannelCommand does.
    /// </summary>
    public class SelectChannelCommand : AsyncCommand<AssetLiveData>, ICommand
    {
        private readonly INavigationService navigationService;

        public SelectChannelCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override Task ExecuteAsync(AssetLiveData channel)
        {
            var guide = navigationService.GetController<TvGuideByChannelsViewModel>();
            return guide == null || channel == null
                ? Task.CompletedTask
                : Task.Run(() => guide.UpdateTvGuideAsync(channel.ChannelLiveData?.Codename ?? channel.Codename));
        }
    }
}
