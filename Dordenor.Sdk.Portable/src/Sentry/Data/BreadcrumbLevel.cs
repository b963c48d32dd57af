/*
 * Breadcrumb severity levels, most severe first: Critical is 0 and Debug is 4.
 */
namespace Dordenor.Sdk.Portable.Sentry.Data
{
    // https://github.com/getsentry/sentry/blob/master/src/sentry/protocol/types.py#L6
    public enum BreadcrumbLevel
    {
        Critical,
        Error,
        Warning,
        Info,
        Debug
    }
}
