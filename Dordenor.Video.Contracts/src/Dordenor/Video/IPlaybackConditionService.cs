/*
 * WCF service contract with a single operation that returns playback conditions; the contract
 * namespace fixes its XML names on the wire.
 */
using System.ServiceModel;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video
{
  [ServiceContract(Namespace = "http://video-cap-callback.vod-cdn.example")]
  public interface IPlaybackConditionService
  {
    [OperationContract]
    GetPlaybackConditionsResponse GetPlaybackConditions(GetPlaybackConditionsArgs args);
  }
}
