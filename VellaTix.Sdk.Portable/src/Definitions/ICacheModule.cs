/*
 * Gives a module's cached data as a single CacheObject on request.
 */
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.Portable.Definitions
{
    public interface ICacheModule
    {
        CacheObject GetCacheObject();
    }
}
