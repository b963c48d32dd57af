using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Models.Chromecast;

namespace VellaTix.Sdk.Portable.Services
{
    /// <summary>
    /// Reads the status and track messages of the cast receiver.
    /// </summary>
    public interface IChromecastMessageInterpreterService
    {
        CurrentCastingStatus GetCurrentMessageStatus(string message, CastPlayerState currentCastPlayerState);

        ChromecastAllTrack GetTracks(string message);
    }
}
