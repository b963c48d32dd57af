/*
 * Result of CheckDeviceType: an allow flag plus the rule that decided it.
 */
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    public class CheckDeviceTypeResponse : ServiceResponse
    {
        public bool IsAllowed { get; set; }
        public DeviceRuleResult Rule { get; set; }
    }
}
