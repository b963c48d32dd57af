/*
 * Contract for checking whether a described device is allowed.
 */
using Dordenor.Video.Devices.Messages;

namespace Dordenor.Video.Devices
{
    public interface IDeviceRestrictionService
    {
        CheckDeviceTypeResponse CheckDeviceType(CheckDeviceTypeArgs args);
    }
}
