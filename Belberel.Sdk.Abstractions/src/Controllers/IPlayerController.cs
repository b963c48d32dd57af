using VellaTix.Sdk.Abstractions.Models;

namespace Belberel.Sdk.Abstractions.Controllers
{
    /// <summary>
    /// The player page's controller as the player services see it: its model, whether it is the
    /// active player, and its sound.
    /// </summary>
    public interface IPlayerController
    {
        PlayerModel Model { get; }

        bool GetIsActive();

        void Mute();

        void Unmute();
    }
}
