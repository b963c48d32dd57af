/*
 * Response carrying the id returned for a registered device type.
 */
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    public class RegisterDeviceTypeResponse : ServiceResponse
    {
        public int DevideTypeId { get; set; }
    }
}
