/*
 * Response for UpdateDevice that adds nothing to ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    public class UpdateDeviceResponse : ServiceResponse
    {
    }
}
