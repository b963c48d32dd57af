/*
 * WCF service contract through which a tracker reports playback progress and callers list playback
 * sessions. Both operations are exposed by OperationContract under the contract's own XML
 * namespace.
 */
using System.ServiceModel;
using Dordenor.Video.Devices.Messages;

namespace Dordenor.Video.Devices
{
    [ServiceContract(Namespace = "http://video-cap-callback.example")]
    public interface IPlaybackSessionTrackerService
    {
        [OperationContract]
        TrackerCallbackResponse Callback(TrackerCallbackArgs args);

        [OperationContract]
        GetPlaybackSessionsResponse GetPlaybackSessions(GetPlaybackSessionsArgs args);
    }
}
