/*
 * Cache entry type for tiles; it adds no members to CacheObject.
 */
namespace Dordenor.Sdk.Portable.Data
{
    public class TileCacheObject : CacheObject { }
}
