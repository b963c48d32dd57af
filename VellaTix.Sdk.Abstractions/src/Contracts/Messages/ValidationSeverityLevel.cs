/*
 * Validation severity, where Error is the default 0 and Warning is 1.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ValidationSeverityLevel
    {
        Error,
        Warning
    }
}
