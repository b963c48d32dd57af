namespace VellaTix.Sdk.Portable.Data
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Data.TileCacheObject (018): a cached tile.
    public class TileCacheObject : CacheObject { }
}
