/*
 * Defines four timestamp operations (update, get one, get many and set), each taking its own
 * argument object and returning a ServiceResponse-derived reply.
 */
namespace Dordenor.Common.Cache
{
    using Dordenor.Common.Cache.Messages;

    public interface ITimestampService
    {
        UpdateTimestampResponse UpdateTimestamp(UpdateTimestampArgs args);
        GetTimestampResponse GetTimestamp(GetTimestampArgs args);
        GetTimestampsResponse GetTimestamps(GetTimestampsArgs args);
        SetTimestampResponse SetTimestamp(SetTimestampArgs args);
    }
}
