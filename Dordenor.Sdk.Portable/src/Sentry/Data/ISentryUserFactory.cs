/*
 * Factory contract whose Create takes no input and returns a SentryUser.
 */
namespace Dordenor.Sdk.Portable.Sentry.Data
{
    public interface ISentryUserFactory
    {
        SentryUser Create();
    }
}
