/*
 * Source of an error: default (0), backend (1) or native (2).
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum ErrorType
    {
        Default,
        Backend,
        Native
    }
}
