/*
 * Response with a total device cap and a cap on new devices within a time window given in seconds.
 */
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    public class GetUserDeviceLimitsResponse : ServiceResponse
    {
        public int MaxUserDeviceCount { get; set; }
        public int MaxNewDevicesInTimeWindowCount { get; set; }
        public int MaxNewDevicesInTimeWindowSeconds { get; set; }
    }
}
