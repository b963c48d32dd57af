/*
 * Ranks a validation result as either an Error or a Warning.
 */
namespace Dordenor.Common.Contracts
{
    public enum ValidationSeverityLevel
    {
        Error,
        Warning,
    }
}
