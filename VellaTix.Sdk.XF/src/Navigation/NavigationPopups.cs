/*
 * Opens and closes Rg popups on the popup stack, always on the main thread. Opening resolves the
 * page through the pages manager, then pushes it, raising beforeNavigation before the push and
 * afterNavigation after it. Closing pops the top popup, reports it through whenPageClosed, then
 * has the manager dispose it.
 */
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// Popup navigation on the popup stack.
    /// </summary>
    public class NavigationPopups : NavigationEventsBase, INavigationPopups
    {
        private readonly IInternalPagesManager pagesManager;

        public NavigationPopups(IInternalPagesManager pagesManager)
        {
            this.pagesManager = pagesManager;
        }

        public Task ClosePopupAsync() => ClosePopupAsync(true);

        /// <summary>
        /// An empty popup stack makes this a no-op that raises no event.
        /// </summary>
        public Task ClosePopupAsync(bool animated) => MainThread.InvokeOnMainThreadAsync(async () =>
        {
            var page = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (page == null)
            {
                return;
            }

            // The steps run in this order: pop first, then report the closed page, then dispose
            // it, so subscribers get the page before it is torn down.
            await PopupNavigation.Instance.PopAsync(animated);
            whenPageClosed.OnNext(page);
            pagesManager.DisposePage(page);
        });

        public Task OpenPopupAsync<T>() => OpenPopupAsync<T>(null, true);

        public Task OpenPopupAsync<T>(object parameter) => OpenPopupAsync<T>(parameter, true);

        public async Task OpenPopupAsync<T>(object parameter, bool animated)
        {
            // The page may be resolved off the main thread; only the push below is sent to the
            // main thread.
            var page = await pagesManager.GetInstanceAsync(typeof(T), parameter).ConfigureAwait(false);
            await PushPopupAsync(page, animated).ConfigureAwait(false);
        }

        public Task OpenPopupAsync(string pageKey) => OpenPopupAsync(pageKey, null, true);

        public Task OpenPopupAsync(string pageKey, object parameter) => OpenPopupAsync(pageKey, parameter, true);

        public async Task OpenPopupAsync(string pageKey, object parameter, bool animated)
        {
            // The key is first turned into a page type through NavigationPages.PageType, and that
            // type is resolved the same way as the generic overload.
            var page = await pagesManager.GetInstanceAsync(NavigationPages.PageType(pagesManager, pageKey), parameter).ConfigureAwait(false);
            await PushPopupAsync(page, animated).ConfigureAwait(false);
        }

        private Task PushPopupAsync(Page page, bool animated) => MainThread.InvokeOnMainThreadAsync(async () =>
        {
            beforeNavigation.OnNext(page);
            // The resolved page must derive from PopupPage, or this cast throws and
            // afterNavigation is never raised.
            await PopupNavigation.Instance.PushAsync((PopupPage)page, animated);
            afterNavigation.OnNext(page);
        });
    }
}
