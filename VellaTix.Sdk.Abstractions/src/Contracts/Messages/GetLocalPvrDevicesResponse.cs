/*
 * Response reusing DeviceResult; unlike GetDevicesResponse, the constructor starts Devices as an
 * empty list.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetLocalPvrDevicesResponse : ServiceResponse
    {
        public GetLocalPvrDevicesResponse()
        {
            this.Devices = new List<DeviceResult>();
        }

        public List<DeviceResult> Devices { get; set; }
    }
}
