/*
 * Builds the JsonPacket for a SentryEvent under the given project name.
 */
namespace Dordenor.Sdk.Portable.Sentry.Data
{
    public interface IJsonPacketFactory
    {
        JsonPacket Create(string project, SentryEvent @event);
    }
}
