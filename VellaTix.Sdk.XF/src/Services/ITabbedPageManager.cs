/*
 * Manages tabs by controller type. It checks whether a tab holds a controller, switches to one
 * with a bool result, refreshes the tabs, toolbar and channel page, and exposes current page
 * changes.
 */
using VellaTix.Sdk.XF.Controllers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface ITabbedPageManager
    {
        IObservable<Page> CurrentPageChanged { get; }
        Color UnselectedTabColor { get; }
        bool ContainsControllerInTab(Type controllerType, object parameter = null);
        Task<bool> GoToTabAsync(Type controllerType, object parameter = null);
        Task UpdateTabsAsync();
        void UpdateToolbar();
        void UpdateChannelPage();
    }
}
