/*
 * Finds a controller of type T bound as some page's BindingContext, searching from the most
 * specific place outward, and returns null when no page matches.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using System.Linq;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class NavigationServiceExtensions
    {
        public static T GetController<T>(this INavigationService navigationService) where T : BaseController
        {
            // The first choice is the page the navigation service reports as current.
            var controller = navigationService.CurrentPage?.BindingContext as T;
            if (controller != null)
                return controller;

            // The next place searched is the main page's navigation stack; with no main page or
            // navigation the method returns null at once and skips the tab and master-detail
            // searches.
            var navigationStack = Application.Current.MainPage?.Navigation?.NavigationStack;

            if (navigationStack == null)
            {
                return controller;
            }
            
            // LastOrDefault prefers the topmost page when several pages bind a T.
            var fromMainPage = navigationStack.LastOrDefault(p => p.BindingContext is T)?.BindingContext as T;

            controller = fromMainPage;

            if (controller == null)
            {
                // Only a TabbedPage at the bottom of the stack is searched, taking its last
                // matching tab.
                var tabbedPage = navigationStack.FirstOrDefault() as TabbedPage;
                if (tabbedPage != null)
                {
                    var page = tabbedPage.Children.LastOrDefault(p => p.BindingContext is T);
                    if (page != null)
                    {
                        controller = page.BindingContext as T;
                    }
                }
            }

            if (controller == null)
            {
                // The last resort is the service's MasterDetailPage, with Master checked before
                // Detail.
                var masterDetailPage = navigationService.GetPage<MasterDetailPage>();
                controller = masterDetailPage?.Master?.BindingContext as T
                             ?? masterDetailPage?.Detail?.BindingContext as T;
            }

            return controller;
        }
    }
}
