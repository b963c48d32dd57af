/*
 * Factory contract whose Create takes no input and returns a SentryOs.
 */
namespace Dordenor.Sdk.Portable.Sentry.Data
{
    public interface ISentryOsFactory
    {
        SentryOs Create();
    }
}
