/*
 * Outcome set by a device rule: Allow 0, Deny 1, Warning 2.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum DeviceRulePolicy
    {
        Allow,
        Deny,
        Warning
    }
}
