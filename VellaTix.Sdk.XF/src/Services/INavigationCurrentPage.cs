/*
 * Maps keys to page types through Configure and exposes the current page, its key and its
 * BaseController. The current page can be cached under its default key or under an explicit cache
 * key.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface INavigationCurrentPage
    {
        void Configure(string key, System.Type type);
        string CurrentPageKey { get; }
        Page CurrentPage { get; }
        BaseController CurrentController { get; }
        Task CacheCurrentPage();
        Task CacheCurrentPage(string cacheKey);
    }
}
