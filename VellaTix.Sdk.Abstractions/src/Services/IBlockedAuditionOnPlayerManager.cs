/*
 * Shows a message on the player by codename and hides it.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IBlockedAuditionOnPlayerManager
    {
        void ShowMessageOnPlayer(string messageCodename);

        void HideMessageOnPlayer();
    }
}
