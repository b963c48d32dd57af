/*
 * Severity levels, numbered from Fatal at 0 to Debug at 4.
 */
namespace VellaTix.Sdk.Portable.Sentry.Data
{
    public enum ErrorLevel
    {
        Fatal = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Debug = 4,
    }
}
