/*
 * Local PVR device list. It starts as an empty list rather than null, so callers can add to it at
 * once.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Video.Devices.Messages;

namespace Dordenor.Video.Pvr.Messages;

public class GetLocalPvrDevicesResponse : ServiceResponse
{
    public GetLocalPvrDevicesResponse()
    {
        Devices = new List<DeviceResult>();
    }

    public List<DeviceResult> Devices { get; set; }
}
