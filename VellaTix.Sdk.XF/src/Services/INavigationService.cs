/*
 * Central navigation contract. It combines current-page access and navigation events with
 * sub-services for modals, pages and popups, and adds a navigation history observable, back
 * navigation, main page replacement and navigation bar visibility.
 */
using VellaTix.Sdk.XF.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface INavigationService : INavigationCurrentPage, INavigationEvents
    {
        IObservable<NavigationHistory> WhenNavigating { get; }
        /// <summary>
        /// Maps page keys to page types, the same shape as IPagesManager.Pages.
        /// </summary>
        Dictionary<string, Type> Pages { get; }
        INavigationModals NavigationModals { get; }
        INavigationPages NavigationPages { get; }
        INavigationPopups NavigationPopups { get; }
        Task GoBackAsync();
        Task GoBackAsync(bool animated);
        void ForceSetMainPage(Page page);
        string PoppedPageName { get; }
        Page GetLastPage();
        void SetupNavigation(NavigationPage navigationPage);
        TPage GetPage<TPage>() where TPage : Page;
        Task CloseAllPagesAsync();
        void HideNavigationBar();
        void ShowNavigationBar();
    }
}
