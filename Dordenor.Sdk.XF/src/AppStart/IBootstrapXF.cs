/*
 * Bootstrapper contract for Xamarin.Forms: start the app and switch its root page by instance, key
 * or type.
 */
namespace Dordenor.Sdk.XF.AppStart
{
    using System.Threading.Tasks;
    using Abstractions.AppStart;
    using Xamarin.Forms;

    public interface IBootstrapXF: IBootstrap
    {
        event MainPageSetEventHandler MainPageSet;

        void SetAppMainPage(Page page);

        Task SetAppMainPageAsync(string pageKey);

        Task SetAppMainPageAsync(string pageKey, object navigationParameter);

        Task SetAppMainPageAsync<TPage>()
            where TPage : Page;

        Task StartAppAsync();
    }

    /// <summary>
    /// Handlers return a Task so that a page switch can await them.
    /// </summary>
    public delegate Task MainPageSetEventHandler(IBootstrapXF bootstrap);
}
