using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.ViewModels;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// A channel tapped in the channel list of the guide over the player (TvGuideOnPlayerChannelCell)
    /// shows that channel's programmes in the open guide.
    /// </summary>
    public class SelectChannelOnEpgPlayerCommand : AsyncCommand<AssetLiveData>, ICommand
    {
        public override Task ExecuteAsync(AssetLiveData channel)
        {
            var guide = PopupNavigation.Instance.PopupStack.Select(p => p.BindingContext).OfType<TvGuideOnPlayerViewModel>().LastOrDefault();
            return guide == null || channel == null
                ? Task.CompletedTask
                : guide.SelectChannelAsync(channel.ChannelLiveData?.Codename ?? channel.Codename);
        }
    }
}
