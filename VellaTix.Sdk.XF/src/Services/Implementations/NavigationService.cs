/*
 * Routes Xamarin.Forms navigation through one service and reports it as Rx streams. The current
 * page is resolved from the topmost popup, then the modal stack, then the navigation stack,
 * unwrapping tabbed and master-detail containers. The constructor passes the modal, page and popup
 * collaborators to SetupEvents. It derives navigation history from BeforeNavigation and closes the
 * menu of an ExtendedMasterDetailPage after navigation. Popped pages are published on
 * WhenPageClosed and disposed, and pages evicted from the cache are disposed only if they are not
 * on the navigation stack. SetupNavigation must run before back-navigation or popped-page tracking
 * works, because NavigationPage is read from the pages manager.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Linq;
using Dordenor.Modules.Mobile.Logging;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Pages;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using Rg.Plugins.Popup.Services;
using VellaTix.Sdk.XF.Navigation;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public partial class NavigationService : INavigationService, INavigationCurrentPage, INavigationEvents, IDisposable
    {
        /// <summary>
        /// Supplies the WhenPageRemovedFromCache stream and stores pages for CacheCurrentPage.
        /// </summary>
        private readonly IPageCacheProvider pageCacheProvider;
        /// <summary>
        /// Holds the shared NavigationPage and the key-to-type map, and disposes pages.
        /// </summary>
        private readonly IInternalPagesManager pagesManager;

        /// <summary>
        /// Set on the first Dispose call so later calls do nothing.
        /// </summary>
        bool disposed;

        public NavigationService(INavigationModals navigationModals,
            INavigationPages navigationPages,
            INavigationPopups navigationPopups,
            IInternalPagesManager pagesManager,
           IPageCacheProvider pageCacheProvider)
        {
            NavigationModals = navigationModals;
            NavigationPages = navigationPages;
            NavigationPopups = navigationPopups;
            this.pageCacheProvider = pageCacheProvider;
            this.pagesManager = pagesManager;

            // Passes the modal, page and popup collaborators together to SetupEvents.
            SetupEvents(new INavigationEvents[] { NavigationModals, NavigationPages, NavigationPopups });

            // Each page announced as about to be shown becomes the target of a NavigationHistory
            // entry on WhenNavigating.
            BeforeNavigation.Subscribe(OnNavigating);

            // After navigating to an ExtendedMasterDetailPage, its menu is hidden so the detail
            // content is visible.
            AfterNavigation
                .OfType<ExtendedMasterDetailPage>()
                .Subscribe(page => page.HideMenu());

            // Evicted pages are checked against the navigation stack before disposal; see
            // OnPageRemovedFromCache.
            this.pageCacheProvider.WhenPageRemovedFromCache
                .Subscribe(OnPageRemovedFromCache);
        }

        internal NavigationPage NavigationPage => pagesManager.NavigationPage;

        public INavigationModals NavigationModals { get; }
        public INavigationPages NavigationPages { get; }
        public INavigationPopups NavigationPopups { get; }

        readonly Subject<Page> beforeNavigation = new Subject<Page>();
        public IObservable<Page> BeforeNavigation => beforeNavigation;

        readonly Subject<Page> afterNavigation = new Subject<Page>();
        public IObservable<Page> AfterNavigation => afterNavigation;

        readonly Subject<NavigationHistory> whenNavigating = new Subject<NavigationHistory>();
        public IObservable<NavigationHistory> WhenNavigating => whenNavigating;

        readonly Subject<Page> whenPageClosed = new Subject<Page>();
        public IObservable<Page> WhenPageClosed => whenPageClosed;

        void OnNavigating(Page nextPage)
        {
            // CurrentPage is read before the navigation completes, so the history pairs the page
            // being left with the next page.
            whenNavigating.OnNext(new NavigationHistory(CurrentPage, nextPage));
        }

        public Dictionary<string, System.Type> Pages { get => pagesManager.Pages; }

        public void Configure(string key, System.Type type)
        {
            // Locks the shared dictionary so concurrent Configure calls cannot interleave the
            // check and the add.
            lock (Pages)
            {
                // Re-registering an existing key replaces its type instead of throwing, as Add
                // would.
                if (Pages.ContainsKey(key))
                {
                    Pages[key] = type;
                    return;
                }

                Pages.Add(key, type);
            }
        }

        public string CurrentPageKey
        {
            get
            {
                // Returns an empty string when there is no current page. When no key maps to the
                // page's type, FirstOrDefault yields a default pair whose Key is null. When
                // several keys share the type, the first in enumeration order wins.
                var key = string.Empty;
                var currentPage = CurrentPage;
                if (currentPage != null && Pages != null)
                {
                    key = Pages.FirstOrDefault(kvp => kvp.Value == currentPage.GetType()).Key;
                }

                return key;
            }
        }

        public Page CurrentPage
        {
            get
            {
                // Precedence is popup, then modal, then navigation stack, so an open popup counts
                // as current even over a modal.
                var page = PopupNavigation.Instance.PopupStack.LastOrDefault() as Page;

                if (page == null)
                {
                    page = NavigationPage?.Navigation?.ModalStack?.LastOrDefault();
                }

                if (page == null)
                {
                    page = NavigationPage?.Navigation?.NavigationStack?.LastOrDefault();
                }

                // Tabs are unwrapped before master-detail, so a tab that holds a MasterDetailPage
                // resolves to its Detail. A master-detail whose Detail is tabbed is left as the
                // TabbedPage.
                if (page != null && page is TabbedPage)
                {
                    page = (page as TabbedPage).CurrentPage;
                }

                if (page != null && page is MasterDetailPage)
                {
                    page = (page as MasterDetailPage).Detail;
                }

                return page;
            }
        }

        public async Task CacheCurrentPage()
        {
            var page = CurrentPage;
            // The current page must implement ICacheablePage. This is checked through
            // Contract.Requires with an ArgumentException.
            Contract.Requires<ArgumentException>(page is ICacheablePage, $"Current page {page.GetType().Name} does not implement ICacheablePage");

            await pageCacheProvider.StoreAsync(page as ICacheablePage);
        }

        /// <summary>
        /// Same check as the overload above, but the page is stored under the caller's cacheKey.
        /// </summary>
        public async Task CacheCurrentPage(string cacheKey)
        {
            var page = CurrentPage;
            Contract.Requires<ArgumentException>(page is ICacheablePage, $"Current page {page.GetType().Name} does not implement ICacheablePage");

            await pageCacheProvider.StoreByKeyAsync(cacheKey, page as ICacheablePage);
        }

        public BaseController CurrentController
        {
            get
            {
                // Null when there is no current page or its BindingContext is not a
                // BaseController.
                BaseController controller = null;
                var page = CurrentPage;

                if (page != null)
                    controller = page.BindingContext as BaseController;

                return controller;
            }
        }

        public async Task GoBackAsync()
        {
            // Always animates, and runs the pop on the main thread.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await GoBackAsync(animated: true).ConfigureAwait(false);
            }).ConfigureAwait(false);
        }

        public async Task GoBackAsync(bool animated)
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {

                // Runs before the pop so the NavigationPage is validated by the pages manager.
                pagesManager.CheckNavigationPage();

                try
                {
                    await NavigationPage.Navigation.PopAsync(animated).ConfigureAwait(false);
                }
                catch (InvalidOperationException ex)
                {
                    // A failed pop is logged and swallowed, so callers never see this exception.
                    Logger.WriteException(ex);
                }
            }).ConfigureAwait(false);
        }

        public void ForceSetMainPage(Page page)
        {
            // The outgoing main page is disposed before being replaced, so it must not be reused
            // afterwards.
            pagesManager.DisposePage(Application.Current.MainPage);
            Application.Current.MainPage = page;
        }

        private static readonly object navigationPagePadlock = new object();

        /// <summary>
        /// Name of the type of the most recently popped page, updated by HandlePoppedEvent.
        /// </summary>
        public string PoppedPageName { get; private set; }

        public void SetupNavigation(NavigationPage navigationPage)
        {
            // Unhooks from the previous NavigationPage so its pops no longer reach this service.
            if (NavigationPage != null)
            {
                NavigationPage.PoppedToRoot -= NavigationPage_PoppedToRoot;
                NavigationPage.Popped -= NavigationPage_Popped;
            }

            pagesManager.SetupNavigation(navigationPage);

            // NavigationPage now returns the page just installed by the pages manager.
            NavigationPage.Popped += NavigationPage_Popped;
            NavigationPage.PoppedToRoot += NavigationPage_PoppedToRoot;
        }

        public Page GetLastPage()
        {
            var pages = NavigationPage?.Navigation?.NavigationStack;

            if (pages != null && pages.Any())
            {
                // Second from the top. A stack of 3 gives index 1. A stack of just the root gives
                // -1, so null is returned.
                var index = pages.Count - 2;

                if (index > -1)
                {
                    return pages[index];
                }
            }

            return null;
        }

        public TPage GetPage<TPage>() where TPage : Page
        {
            var pages = NavigationPage?.Navigation?.NavigationStack;

            if (pages != null && pages.Any())
            {
                // Scans from the root upward, so the lowest page of type TPage is returned.
                foreach (Element page in pages)
                {
                    if (page is TPage)
                    {
                        return page as TPage;
                    }
                }
            }

            return null;
        }

        public async Task CloseAllPagesAsync()
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // The count is read once. With 4 pages, GoBackAsync runs 3 times and leaves only
                // the root.
                for (int i = NavigationPages.NavigationStackCount; i > 1; i--)
                {
                    await GoBackAsync();
                }
            }).ConfigureAwait(false);
        }

        public void HideNavigationBar()
        {
            // Applies to the page on top of the navigation stack, not to CurrentPage, which may be
            // a popup or modal.
            if (NavigationPage?.CurrentPage != null)
                NavigationPage.SetHasNavigationBar(NavigationPage.CurrentPage, false);
        }

        public void ShowNavigationBar()
        {
            if (NavigationPage?.CurrentPage != null)
                NavigationPage.SetHasNavigationBar(NavigationPage.CurrentPage, true);
        }

        private void NavigationPage_PoppedToRoot(object sender, NavigationEventArgs e)
        {
            HandlePoppedEvent(sender, e);
        }

        private void NavigationPage_Popped(object sender, NavigationEventArgs e)
        {
            HandlePoppedEvent(sender, e);
        }

        private void HandlePoppedEvent(object sender, NavigationEventArgs args)
        {
            // Subscribers are notified before the page is disposed, so they can still read it.
            whenPageClosed.OnNext(args.Page);

            PoppedPageName = args.Page.GetType().Name;

            pagesManager.DisposePage(args.Page);

            var pageList = NavigationPage?.Navigation.NavigationStack?.ToList();
            if (pageList != null && pageList.IndexOf(args.Page) != -1)
            {
                try
                {
                    pageList.Remove(args.Page);
                }
                catch (Exception)
                {
                }
            }
        }

        private void OnPageRemovedFromCache(Page page)
        {
            // When the page is still on the stack, or no NavigationPage is set, this check decides
            // disposal. A page still on the stack is kept alive; otherwise it is disposed. With no
            // NavigationPage the list is null, so the page is disposed.
            var pageList = NavigationPage?.Navigation.NavigationStack?.ToList();
            if (pageList == null || pageList.IndexOf(page) == -1)
                pagesManager.DisposePage(page);
        }

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless.
            if (disposed) return;

            disposed = true;

            if (disposing)
            {
                // Completes disposal of the navigation-history and page-closed subjects.
                whenNavigating.Dispose();
                whenPageClosed.Dispose();
            }
        }
        #endregion
    }
}
