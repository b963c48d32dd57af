/*
 * Contract returning a playback limit as a plain int for a numeric user id.
 */
namespace Dordenor.Video.Devices
{
    public interface IInternalPlaybackLimitService
    {
        int GetUserPlaybackLimit(int userId);
    }
}
