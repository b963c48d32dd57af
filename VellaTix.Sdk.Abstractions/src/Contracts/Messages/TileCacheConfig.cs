namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Cache lifetimes: one default plus overrides per tile type.
    /// </summary>
    public class TileCacheConfig
    {
        public TileCacheConfig()
        {
            // Empty array rather than null, so iteration is always possible.
            TilesCache = new TileCacheItem[0];
        }

        /// <summary>
        /// Value defines minimum number of seconds that requests must have between server calls
        /// </summary>
        public int DefaultCacheInSeconds { get; set; }

        public TileCacheItem[] TilesCache { get; set; }
    }

    /// <summary>
    /// Cache lifetime for one tile type.
    /// </summary>
    public class TileCacheItem
    {
        public string TileType { get; set; }

        /// <summary>
        /// Value defines how long the tile records will be stored in the cache
        /// If value is shorter then default cache, DefaultCacheLength is used for this tile type
        /// </summary>
        public int TileCacheInSeconds { get; set; }
    }
}
