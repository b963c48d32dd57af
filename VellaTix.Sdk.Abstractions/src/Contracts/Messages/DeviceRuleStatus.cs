/*
 * Whether a device rule is in force; NonActive is the default 0.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum DeviceRuleStatus
    {
        NonActive,
        Active
    }
}
