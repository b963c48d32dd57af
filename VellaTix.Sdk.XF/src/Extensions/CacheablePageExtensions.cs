/*
 * Wraps a cacheable page in a CachedPageItem under a key, and the parameterless overload uses
 * string.Empty as that key.
 */
using VellaTix.Sdk.XF.Pages;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class CacheablePageExtensions
    {
        public static CachedPageItem ToCacheItem(this ICacheablePage page, string key)
            => new CachedPageItem(key, page);

        public static CachedPageItem ToCacheItem(this ICacheablePage page)
            => page.ToCacheItem(string.Empty);
    }
}
