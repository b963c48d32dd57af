/*
 * Response reporting through IsNew whether registration created a new device.
 */
using Dordenor.Common;
using Dordenor.Video.Devices.Messages;
using Newtonsoft.Json;

namespace Dordenor.Video.Devices.Messages
{
    public class RegisterDeviceResponse : ServiceResponse
    {
        public bool IsNew { get; set; }
    }
}
