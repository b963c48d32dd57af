namespace VellaTix.Sdk.Portable.Sentry.Data
{
    public interface ISentryUserFactory
    {
        SentryUser Create();
    }
}
