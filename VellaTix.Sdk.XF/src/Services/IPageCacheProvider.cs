/*
 * Stores, loads and removes cacheable pages, either by the page's own key and parameter or by an
 * explicit cache key. It exposes an observable of pages removed from the cache. ClearPagesCache is
 * synchronous, and every other operation returns a Task.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IPageCacheProvider
    {
        IObservable<Page> WhenPageRemovedFromCache { get; }
        Task<Page> LoadAsync(string pageKey, object parameter);
        Task<Page> LoadAsync(string pageKey);
        Task<Page> LoadByKeyAsync(string cacheKey);
        Task StoreAsync(ICacheablePage page);
        Task StoreByKeyAsync(string cacheKey, ICacheablePage page);
        Task RemoveAsync(ICacheablePage page);
        Task RemoveByKeyAsync(string cacheKey);
        void ClearPagesCache();
    }
}
