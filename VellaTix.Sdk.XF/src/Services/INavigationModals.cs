/*
 * Opens and closes modal pages and inherits the navigation events. Opening has six overloads, by
 * generic type or by string key, each taking nothing extra, a parameter, or a parameter plus an
 * animation flag.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface INavigationModals : INavigationEvents
    {
        Task CloseModalAsync();
        Task OpenModalAsync<T>();
        Task OpenModalAsync<T>(object parameter);
        Task OpenModalAsync<T>(object parameter, bool animated);
        Task OpenModalAsync(string pageKey);
        Task OpenModalAsync(string pageKey, object parameter);
        Task OpenModalAsync(string pageKey, object parameter, bool animated);
    }
}
