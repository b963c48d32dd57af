/*
 * Factory contract whose Create takes no input and returns a SentryDevice.
 */
namespace Dordenor.Sdk.Portable.Sentry.Data
{
    public interface ISentryDeviceFactory
    {
        SentryDevice Create();
    }
}
