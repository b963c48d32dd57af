/*
 * Devices is not initialised here, so it stays null unless assigned.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetDevicesResponse : ServiceResponse
    {
        public List<DeviceResult> Devices { get; set; }
    }
}
