/*
 * Bit flags for device data: Attributes is 1 and DeviceType is 2.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum DeviceFlags
    {
        None = 0,
        Attributes = 1,
        DeviceType = 1 << 1
    }
}
