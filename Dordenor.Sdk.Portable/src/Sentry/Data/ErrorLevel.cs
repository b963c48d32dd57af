/*
 * Error severities, most severe first; default(ErrorLevel) is Fatal, which is 0.
 */
namespace Dordenor.Sdk.Portable.Sentry.Data
{
    // https://github.com/getsentry/sentry/blob/master/src/sentry/protocol/types.py#L8
    public enum ErrorLevel
    {
        Fatal,
        Error,
        Warning,
        Info,
        Debug
    }
}
