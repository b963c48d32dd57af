namespace VellaTix.Sdk.Portable.Sentry.Data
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
