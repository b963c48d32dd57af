/*
 * Contract by which a module hands out its CacheObject through GetCacheObject.
 */
using Dordenor.Sdk.Portable.Data;

namespace Dordenor.Sdk.Portable.Definitions
{
    public interface ICacheModule
    {
        CacheObject GetCacheObject();
    }
}
