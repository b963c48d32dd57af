/*
 * Sends an asset to the EPG player by firing a named player event with the asset id; the player
 * event factory handles what happens next.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;

namespace VellaTix.Sdk.XF.Commands
{
    public class GoToAssetOnEpgPlayerCommand : AsyncCommand<AssetLiveData>, ICommand
    {
        private readonly IPlayerEventFactory playerEventFactory;
        private readonly PlayerConfig playerConfig;

        public GoToAssetOnEpgPlayerCommand(
            IPlayerEventFactory playerEventFactory,
            PlayerConfig playerConfig
        )
        {
            this.playerEventFactory = playerEventFactory;
            this.playerConfig = playerConfig;
        }

        public override async Task ExecuteAsync(AssetLiveData navigationModel)
        {
            // The event name is the literal command name, and the only payload is the id, so a
            // null navigationModel throws here.
            await playerEventFactory.ExecuteAsync("GoToAssetOnEpgPlayerCommand",
                navigationModel.Id);
        }
    }
}
