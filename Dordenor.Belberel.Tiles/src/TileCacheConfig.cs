/*
 * Holds tile cache lifetimes: a default in seconds plus per-tile-type overrides.
 */
namespace Dordenor.Belberel.Tiles
{
    public class TileCacheConfig
    {
        public TileCacheConfig()
        {
            // An empty array rather than null, so TilesCache can be enumerated without a null
            // check.
            TilesCache = new TileCacheItem[0];
        }

        public int DefaultCacheInSeconds { get; set; }

        public TileCacheItem[] TilesCache { get; set; }
    }

    public class TileCacheItem
    {
        public string TileType { get; set; }

        public int TileCacheInSeconds { get; set; }
    }
}
