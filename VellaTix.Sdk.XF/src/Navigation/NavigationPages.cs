/*
 * Pushes pages onto the NavigationPage that is the app's main page, or creates that NavigationPage
 * when none exists. Every push runs on the main thread. It raises BeforeNavigation, may remove
 * older pages as the pushed page's IPageExtension asks, and then raises AfterNavigation. Every
 * page removed from the stack is announced on WhenPageClosed and then disposed through the pages
 * manager. The last push is kept so that callers can wait for it. CurrentNavigationPage keeps the
 * pages manager set up for whatever NavigationPage is current.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dordenor.Modules.Mobile.Logging;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// Stack navigation. The first page pushed while the app's main page is not a navigation page
    /// becomes the root of a new NavigationPage, which then becomes the main page.
    /// </summary>
    public class NavigationPages : NavigationEventsBase, INavigationPages
    {
        private readonly IInternalPagesManager pagesManager;
        private readonly IPageCacheProvider pageCacheProvider;
        /// <summary>
        /// Holds the task of the most recent PushAsync only. Modal pushes do not update it.
        /// </summary>
        private Task lastNavigation = Task.CompletedTask;

        public NavigationPages(IInternalPagesManager pagesManager, IPageCacheProvider pageCacheProvider)
        {
            this.pagesManager = pagesManager;
            this.pageCacheProvider = pageCacheProvider;
        }

        /// <summary>
        /// Zero when the main page is not a NavigationPage.
        /// </summary>
        public int NavigationStackCount => CurrentNavigationPage()?.Navigation.NavigationStack.Count ?? 0;

        public Task NavigateToAsync<T>() where T : Page => NavigateToAsync<T>(null, true);

        public Task NavigateToAsync<T>(object parameter) where T : Page => NavigateToAsync<T>(parameter, true);

        public async Task NavigateToAsync<T>(object parameter, bool animated) where T : Page
        {
            var page = await pagesManager.GetInstanceAsync(typeof(T), parameter).ConfigureAwait(false);
            await PushAsync(page, animated).ConfigureAwait(false);
        }

        public Task NavigateToAsync(string pageKey) => NavigateToAsync(pageKey, null, true);

        public Task NavigateToAsync(string pageKey, object parameter) => NavigateToAsync(pageKey, parameter, true);

        public async Task NavigateToAsync(string pageKey, object parameter, bool animated)
        {
            // A cached page for the key wins. Only when the cache returns null is a new instance
            // built.
            var page = await pageCacheProvider.LoadAsync(pageKey, parameter).ConfigureAwait(false)
                ?? await pagesManager.GetInstanceAsync(PageType(pagesManager, pageKey), parameter).ConfigureAwait(false);

            // PageKey is set on cached and new pages alike.
            if (page is ICacheablePage cacheablePage)
            {
                cacheablePage.PageKey = pageKey;
            }

            await PushAsync(page, animated).ConfigureAwait(false);
        }

        public void ClearNavigationStack(bool removeActivePage)
        {
            var navigationPage = CurrentNavigationPage();
            if (navigationPage == null)
            {
                return;
            }

            // The list is copied because RemovePage changes the live stack while the loop runs.
            var stack = navigationPage.Navigation.NavigationStack.ToList();
            // Without the active page the root stays, as a navigation page cannot be empty.
            var toRemove = removeActivePage ? stack.Skip(1) : stack.Take(stack.Count - 1);
            // For example, with [A, B, C], true removes B and C and leaves the root A, while false
            // removes A and B and leaves the active C.
            foreach (var page in toRemove.ToList())
            {
                RemovePage(navigationPage, page);
            }
        }

        /// <summary>
        /// Completes when the last push ends or after maxTime milliseconds, whichever comes first.
        /// WhenAny does not rethrow a failed push.
        /// </summary>
        public Task WaitAsPageWasNavigated(int maxTime = 1000) => Task.WhenAny(lastNavigation, Task.Delay(maxTime));

        public async Task WaitUntilAppIsLoaded()
        {
            // Returns at once if the app is some other Application type, or if it has already
            // loaded.
            if (!(Application.Current is CalleLinXfApp app) || app.IsAppLoaded)
            {
                return;
            }

            // RunContinuationsAsynchronously keeps the code after the await from running inside
            // the AppLoaded event call.
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler handler = (s, e) => loaded.TrySetResult(true);
            app.AppLoaded += handler;
            // Checked again after subscribing, because the event may have fired between the first
            // check and the subscription.
            if (app.IsAppLoaded)
            {
                loaded.TrySetResult(true);
            }

            await loaded.Task.ConfigureAwait(false);
            // Reached only once the app has loaded. If AppLoaded is never raised, the caller waits
            // indefinitely.
            app.AppLoaded -= handler;
        }

        public bool RemoveFromNavigationStack(int index)
        {
            var navigationPage = CurrentNavigationPage();
            var stack = navigationPage?.Navigation.NavigationStack;
            // The index must fall inside the stack, and the stack must hold at least two pages, so
            // the only page is never removed.
            if (stack == null || index < 0 || index >= stack.Count || stack.Count < 2)
            {
                return false;
            }

            RemovePage(navigationPage, stack[index]);
            return true;
        }

        public bool RemovePageFromNavigationStack<T>() where T : Page
        {
            var navigationPage = CurrentNavigationPage();
            var stack = navigationPage?.Navigation.NavigationStack;
            // Takes the lowest matching page in the stack, which is the oldest instance of T.
            var page = stack?.OfType<T>().FirstOrDefault();
            if (page == null || stack.Count < 2)
            {
                return false;
            }

            RemovePage(navigationPage, page);
            return true;
        }

        public async Task NavigateAfterAppLoadedAsync(string pageKey, object parameter)
        {
            await WaitUntilAppIsLoaded().ConfigureAwait(false);
            await NavigateToAsync(pageKey, parameter).ConfigureAwait(false);
        }

        /// <summary>
        /// The lookup is done under a lock on pagesManager.Pages, the same object used for locking
        /// elsewhere. The key must be non-null and registered for the Contract check to pass.
        /// </summary>
        internal static Type PageType(IPagesManager pagesManager, string pageKey)
        {
            Type type = null;
            lock (pagesManager.Pages)
            {
                Contract.Requires<ArgumentException>(pageKey != null && pagesManager.Pages.TryGetValue(pageKey, out type), $"No page is registered under the key '{pageKey}'");
            }

            return type;
        }

        private Task PushAsync(Page page, bool animated)
        {
            // The whole push runs on the main thread. The returned task is stored in
            // lastNavigation before it completes.
            var navigation = MainThread.InvokeOnMainThreadAsync(async () =>
            {
                beforeNavigation.OnNext(page);

                var navigationPage = CurrentNavigationPage();
                if (navigationPage == null)
                {
                    // With no NavigationPage yet, the page becomes the root of a new one. Here
                    // animated is ignored and no older pages are removed. The previous main page
                    // is disposed only after it has been replaced.
                    var previousMainPage = Application.Current.MainPage;
                    navigationPage = new NavigationPage(page);
                    pagesManager.SetupNavigation(navigationPage);
                    Application.Current.MainPage = navigationPage;
                    pagesManager.DisposePage(previousMainPage);
                }
                else
                {
                    // The snapshot is taken before the push, so the new page is never among those
                    // removed below.
                    var others = navigationPage.Navigation.NavigationStack.ToList();
                    await navigationPage.PushAsync(page, animated);

                    if (page is IPageExtension extension)
                    {
                        // A single-instance page replaces its older instances; RemoveOtherPages
                        // leaves it alone on the stack.
                        foreach (var other in others.Where(o => extension.RemoveOtherPages || (!extension.AllowMultipleInstances && o.GetType() == page.GetType())))
                        {
                            RemovePage(navigationPage, other);
                        }
                    }
                }

                // Raised after any removals, so subscribers see the final stack.
                afterNavigation.OnNext(page);
            });

            lastNavigation = navigation;
            return navigation;
        }

        /// <summary>
        /// The steps run in order: the page leaves the stack, WhenPageClosed is raised, and then
        /// the page is disposed.
        /// </summary>
        private void RemovePage(NavigationPage navigationPage, Page page)
        {
            navigationPage.Navigation.RemovePage(page);
            whenPageClosed.OnNext(page);
            pagesManager.DisposePage(page);
        }

        private NavigationPage CurrentNavigationPage()
        {
            if (Application.Current?.MainPage is NavigationPage navigationPage)
            {
                // SetupNavigation is called again only when the main page has been swapped for a
                // different NavigationPage.
                if (pagesManager.NavigationPage != navigationPage)
                {
                    pagesManager.SetupNavigation(navigationPage);
                }

                return navigationPage;
            }

            return null;
        }
    }
}
