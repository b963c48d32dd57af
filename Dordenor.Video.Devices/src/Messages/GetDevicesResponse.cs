/*
 * Response holding the device list, which stays null until assigned.
 */
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    public class GetDevicesResponse : ServiceResponse
    {
        public List<DeviceResult> Devices { get; set; }
    }
}
