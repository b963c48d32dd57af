/*
 * Response carrying a single DeviceResult, which stays null until set.
 */
using Dordenor.Common;
using Dordenor.Video.Devices.Messages;
using Newtonsoft.Json;

namespace Dordenor.Video.Devices.Messages
{
    public class GetDeviceByUserAndDeviceKeyResponse : ServiceResponse
    {
        public DeviceResult Device { get; set; }
    }
}
