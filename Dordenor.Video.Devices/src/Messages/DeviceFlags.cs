/*
 * Bit flags combinable with |, so Attributes | DeviceType equals 3.
 */
using System;

namespace Dordenor.Video.Devices.Messages
{
    [Flags]
    public enum DeviceFlags
    {
        None = 0,
        Attributes = 1 << 0,
        DeviceType = 1 << 1
    }
}
