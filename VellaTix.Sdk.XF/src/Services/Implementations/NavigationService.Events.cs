/*
 * Forwards the navigation events of the page, modal and popup navigators into this service's own
 * streams. It also keeps the Popped and PoppedToRoot handlers on whichever navigation page is
 * current. On each after-navigation event the current page is hooked first and the event is passed
 * on after that, so listeners see a page whose pops are already handled.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The rest of NavigationService: the page, modal and popup navigators' events become its own,
    /// and the navigation page the page navigator sets up gets the popped-page handling.
    /// </summary>
    public partial class NavigationService
    {
        /// <summary>
        /// The page whose Popped and PoppedToRoot events are handled. It is null until an
        /// after-navigation event finds a navigation page.
        /// </summary>
        private NavigationPage hookedNavigationPage;

        private void SetupEvents(INavigationEvents[] navigators)
        {
            // Null navigators are dropped, so Merge never gets a stream taken from a missing
            // navigator.
            var sources = navigators.Where(n => n != null).ToList();

            sources.Select(n => n.BeforeNavigation).Merge().Subscribe(beforeNavigation);
            sources.Select(n => n.WhenPageClosed).Merge().Subscribe(whenPageClosed);
            sources.Select(n => n.AfterNavigation).Merge().Subscribe(page =>
            {
                HookNavigationPage();
                afterNavigation.OnNext(page);
            });
        }

        private void HookNavigationPage()
        {
            var navigationPage = NavigationPage;
            // Hooking the same page again would run each handler twice for every pop, so that case
            // returns early.
            if (navigationPage == null || navigationPage == hookedNavigationPage)
            {
                return;
            }

            // The previous page is unhooked first, so a replaced navigation page no longer reaches
            // the handlers.
            if (hookedNavigationPage != null)
            {
                hookedNavigationPage.Popped -= NavigationPage_Popped;
                hookedNavigationPage.PoppedToRoot -= NavigationPage_PoppedToRoot;
            }

            hookedNavigationPage = navigationPage;
            hookedNavigationPage.Popped += NavigationPage_Popped;
            hookedNavigationPage.PoppedToRoot += NavigationPage_PoppedToRoot;
        }
    }
}
