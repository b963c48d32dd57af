/*
 * Locates the app's navigation page and its current page. The navigation page is the main page
 * itself, or a master-detail page's detail, and otherwise null; the current page comes from the
 * navigation service resolved from the container.
 */
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Utils
{
    public static class PageUtil
    {
        public static NavigationPage FindNavigationPage()
        {
            NavigationPage nav = null;

            if (Application.Current.MainPage is not null)
            {
                if (Application.Current.MainPage is NavigationPage navigationPage)
                {
                    nav = navigationPage;
                }
                else if (Application.Current.MainPage is MasterDetailPage masterDetailPage)
                {
                    // The as cast gives null when the detail is not a NavigationPage.
                    nav = masterDetailPage.Detail as NavigationPage;
                }
            }

            return nav;
        }

        public static Page GetCurrentPage()
        {
            // Returns null until the container exists, because resolving the service needs it.
            if (AppContainer.Container == null)
            {
                return null;
            }

            var navigationService = SingletonUtil.Resolve<INavigationService>();

            return navigationService.CurrentPage;
        }
    }
}
