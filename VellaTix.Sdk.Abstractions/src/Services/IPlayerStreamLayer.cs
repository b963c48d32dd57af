/*
 * Provides the stream view layer and takes size changes for each player state.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerStreamLayer
    {
        IPlayerViewLayer GetStreamLayer();
        void OnSizeChanged(string currentPlayerState);
    }
}
