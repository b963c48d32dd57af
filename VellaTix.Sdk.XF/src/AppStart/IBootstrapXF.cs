/*
 * Extends IBootstrap with Xamarin.Forms startup. It sets the app's main page by instance, by key
 * (optionally with a parameter) or by page type, and raises a MainPageSet event that passes the
 * bootstrap.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.AppStart;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.AppStart
{
    public delegate Task MainPageSetEventHandler(IBootstrapXF bootstrap);
    public interface IBootstrapXF : IBootstrap
    {
        event MainPageSetEventHandler MainPageSet;
        void SetAppMainPage(Page page);
        Task SetAppMainPageAsync(string pageKey);
        Task SetAppMainPageAsync(string pageKey, object navigationParameter);
        Task SetAppMainPageAsync<TPage>() where TPage : Page;
        Task StartAppAsync();
    }
}
