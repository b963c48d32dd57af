/*
 * Pushes and pops modal pages on the current main page's navigation. Page instances come from the
 * pages manager, either by type or by registered key. Every push and pop runs on the main thread
 * and raises the shared streams around the stack change. A page that is popped is also disposed
 * through the pages manager.
 */
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// Modal navigation on the app's main page.
    /// </summary>
    public class NavigationModals : NavigationEventsBase, INavigationModals
    {
        private readonly IInternalPagesManager pagesManager;

        public NavigationModals(IInternalPagesManager pagesManager)
        {
            this.pagesManager = pagesManager;
        }

        /// <summary>
        /// Read from Application.Current.MainPage on each use, so it follows the main page when the
        /// main page is replaced.
        /// </summary>
        private static INavigation Navigation => Application.Current.MainPage.Navigation;

        /// <summary>
        /// An empty modal stack gives a completed task with no events. Otherwise the steps run in
        /// order: the page is popped, WhenPageClosed is raised, and then the page is disposed.
        /// </summary>
        public Task CloseModalAsync() => MainThread.InvokeOnMainThreadAsync(async () =>
        {
            if (!Navigation.ModalStack.Any())
            {
                return;
            }

            var page = await Navigation.PopModalAsync();
            whenPageClosed.OnNext(page);
            pagesManager.DisposePage(page);
        });

        public Task OpenModalAsync<T>() => OpenModalAsync<T>(null, true);

        public Task OpenModalAsync<T>(object parameter) => OpenModalAsync<T>(parameter, true);

        public async Task OpenModalAsync<T>(object parameter, bool animated)
        {
            // Building the page may continue off the main thread. PushModalAsync moves back onto
            // it.
            var page = await pagesManager.GetInstanceAsync(typeof(T), parameter).ConfigureAwait(false);
            await PushModalAsync(page, animated).ConfigureAwait(false);
        }

        public Task OpenModalAsync(string pageKey) => OpenModalAsync(pageKey, null, true);

        public Task OpenModalAsync(string pageKey, object parameter) => OpenModalAsync(pageKey, parameter, true);

        public async Task OpenModalAsync(string pageKey, object parameter, bool animated)
        {
            // Unlike stack navigation, this never asks the page cache. The key must be registered,
            // or PageType's check fails.
            var page = await pagesManager.GetInstanceAsync(NavigationPages.PageType(pagesManager, pageKey), parameter).ConfigureAwait(false);
            if (page is ICacheablePage cacheablePage)
            {
                cacheablePage.PageKey = pageKey;
            }

            await PushModalAsync(page, animated).ConfigureAwait(false);
        }

        /// <summary>
        /// IsModal is set before BeforeNavigation fires, so subscribers already see the page as
        /// modal.
        /// </summary>
        private Task PushModalAsync(Page page, bool animated) => MainThread.InvokeOnMainThreadAsync(async () =>
        {
            if (page is IContentPage contentPage)
            {
                contentPage.IsModal = true;
            }

            beforeNavigation.OnNext(page);
            await Navigation.PushModalAsync(page, animated);
            afterNavigation.OnNext(page);
        });
    }
}
