/*
 * Severity levels ordered most severe first: Fatal is 0 and Debug is 4.
 */
namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public enum ErrorLevel
    {
        Fatal,
        Error,
        Warning,
        Info,
        Debug
    }
}
