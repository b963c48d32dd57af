/*
 * Factory contract whose Create takes no input and returns a SentryApp.
 */
namespace Dordenor.Sdk.Portable.Sentry.Data
{
    public interface ISentryAppFactory
    {
        SentryApp Create();
    }
}
