/*
 * Holds the current page and only the key of the previous page. It raises PageUpdated when the
 * current page changes, and raises ToolbarTrackerUpdated both for that change and for any later
 * edit to the current page's toolbar items. The toolbar subscription always follows the current
 * page, so only the current page's toolbar edits are reported.
 */
using System;
using System.Collections.Specialized;
using System.Reactive.Subjects;
using VellaTix.Sdk.XF.Data;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// Follows the page that appeared last and the page that disappeared last, by page key.
    /// </summary>
    public class PageTrackerService : IPageTrackerService
    {
        private readonly IPagesManager pagesManager;
        private readonly Subject<Page> pageUpdated = new Subject<Page>();
        private readonly Subject<ToolbarTrackerUpdateType> toolbarTrackerUpdated = new Subject<ToolbarTrackerUpdateType>();

        public PageTrackerService(IPagesManager pagesManager)
        {
            this.pagesManager = pagesManager;
        }

        public Page CurrentPage { get; private set; }

        public string CurrentPageKey => KeyOf(CurrentPage);

        public IObservable<Page> PageUpdated => pageUpdated;

        public string PreviousPageKey { get; private set; }

        public IObservable<ToolbarTrackerUpdateType> ToolbarTrackerUpdated => toolbarTrackerUpdated;

        public void UpdateCurrentPage(Page page)
        {
            if (CurrentPage?.ToolbarItems is INotifyCollectionChanged oldItems)
            {
                // The handler is moved off the old page before the switch, so toolbar edits on a
                // page that is no longer current stop raising events.
                oldItems.CollectionChanged -= OnToolbarItemsChanged;
            }

            CurrentPage = page;

            if (page?.ToolbarItems is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += OnToolbarItemsChanged;
            }

            // A null page is accepted. It drops the subscription and still raises both events,
            // PageUpdated first and then OnPageUpdated.
            pageUpdated.OnNext(page);
            toolbarTrackerUpdated.OnNext(ToolbarTrackerUpdateType.OnPageUpdated);
        }

        public void UpdatePreviousPage(Page page)
        {
            PreviousPageKey = KeyOf(page);
        }

        private void OnToolbarItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            toolbarTrackerUpdated.OnNext(ToolbarTrackerUpdateType.ToolbarUpdated);
        }

        /// <summary>
        /// A cacheable page's own non-empty PageKey wins. Otherwise the key comes from
        /// PagesManager.KeyOf for the type, but only when the manager is that concrete class; any
        /// other manager falls back to the type name. For example, an unkeyed page of type
        /// ProfilePage with a different manager gives "ProfilePage".
        /// </summary>
        private string KeyOf(Page page)
        {
            if (page == null)
            {
                return null;
            }

            if (page is ICacheablePage cacheablePage && !string.IsNullOrEmpty(cacheablePage.PageKey))
            {
                return cacheablePage.PageKey;
            }

            return pagesManager is PagesManager manager ? manager.KeyOf(page.GetType()) : page.GetType().Name;
        }
    }
}
