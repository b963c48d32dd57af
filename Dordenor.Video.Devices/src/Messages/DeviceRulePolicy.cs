/*
 * Rule outcomes with fixed values, so Allow (0) is the default.
 */
namespace Dordenor.Video.Devices.Messages
{
    public enum DeviceRulePolicy
    {
        Allow = 0,
        Deny = 1,
        Warning = 2
    }
}
