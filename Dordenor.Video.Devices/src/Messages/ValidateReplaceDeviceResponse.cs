/*
 * Validation result for replacing a device, carrying an external device id.
 */
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    public class ValidateReplaceDeviceResponse : ServiceResponse
    {
        public string ExternalDeviceId { get; set; }
    }
}
