/*
 * Keeps cacheable pages in one list guarded by a lock on that list. StoreAsync files a page with
 * no cache key, and LoadAsync finds it again only by page key and parameter. StoreByKeyAsync files
 * a page under an explicit key, and LoadByKeyAsync finds it by that key. Storing sets IsCached.
 * Every removal path snapshots matching entries under the lock, drops them, then clears IsCached
 * and announces each page outside the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// Pages kept for reuse: found again by their page key and parameter, or by a cache key of
    /// their own. A cached page is flagged IsCached, so navigation does not dispose it.
    /// </summary>
    public class PageCacheProvider : IPageCacheProvider
    {
        private readonly List<CachedPageItem> items = new List<CachedPageItem>();
        private readonly Subject<Page> whenPageRemovedFromCache = new Subject<Page>();

        public IObservable<Page> WhenPageRemovedFromCache => whenPageRemovedFromCache;

        public Task<Page> LoadAsync(string pageKey) => LoadAsync(pageKey, null);

        public Task<Page> LoadAsync(string pageKey, object parameter)
        {
            lock (items)
            {
                // Only entries stored without a cache key match here. The parameter is compared
                // with object.Equals, so a null parameter matches only a page stored with a null
                // parameter. If several entries match, the first one stored wins; if none match,
                // the result is null.
                var item = items.FirstOrDefault(i => string.IsNullOrEmpty(i.Key) && i.Page.PageKey == pageKey && Equals(i.Page.PageParameter, parameter));
                return Task.FromResult(item?.Page as Page);
            }
        }

        public Task<Page> LoadByKeyAsync(string cacheKey)
        {
            lock (items)
            {
                return Task.FromResult(items.FirstOrDefault(i => i.Key == cacheKey)?.Page as Page);
            }
        }

        public Task StoreAsync(ICacheablePage page) => StoreByKeyAsync(string.Empty, page);

        public Task StoreByKeyAsync(string cacheKey, ICacheablePage page)
        {
            lock (items)
            {
                // The same page filed twice under one key makes only one entry, but one page can
                // be filed under several different keys. IsCached is set even when no entry is
                // added.
                if (!items.Any(i => i.Key == cacheKey && i.Page.Equals(page)))
                {
                    items.Add(page.ToCacheItem(cacheKey));
                }

                page.IsCached = true;
            }

            return Task.CompletedTask;
        }

        public Task RemoveAsync(ICacheablePage page)
        {
            List<CachedPageItem> removed;
            lock (items)
            {
                // This removes every entry whose page equals the given one, under any cache key.
                removed = items.Where(i => i.Page.Equals(page)).ToList();
            }

            Remove(removed);
            return Task.CompletedTask;
        }

        public Task RemoveByKeyAsync(string cacheKey)
        {
            List<CachedPageItem> removed;
            lock (items)
            {
                removed = items.Where(i => i.Key == cacheKey).ToList();
            }

            Remove(removed);
            return Task.CompletedTask;
        }

        public void ClearPagesCache()
        {
            List<CachedPageItem> removed;
            lock (items)
            {
                removed = items.ToList();
            }

            Remove(removed);
        }

        /// <summary>
        /// The entries are removed under the lock, but the IsCached reset and the event run after
        /// it is released, so subscribers do not hold the lock. Cached pages that are not Xamarin
        /// pages are uncached silently.
        /// </summary>
        private void Remove(List<CachedPageItem> removed)
        {
            lock (items)
            {
                items.RemoveAll(removed.Contains);
            }

            foreach (var item in removed)
            {
                item.Page.IsCached = false;
                if (item.Page is Page page)
                {
                    whenPageRemovedFromCache.OnNext(page);
                }
            }
        }
    }
}
