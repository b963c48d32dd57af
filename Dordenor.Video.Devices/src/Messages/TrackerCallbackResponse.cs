/*
 * Data-contract response for Callback with nothing beyond ServiceResponse.
 */
using System.Runtime.Serialization;
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    [DataContract]
    public class TrackerCallbackResponse : ServiceResponse
    {
    }
}
