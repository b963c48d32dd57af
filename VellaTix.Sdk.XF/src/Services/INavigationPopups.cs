/*
 * Opens and closes popup pages and inherits the navigation events. Closing can be animated on
 * request. Opening mirrors the modal overloads: generic type or string key, optionally with a
 * parameter and an animation flag.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface INavigationPopups : INavigationEvents
    {
        Task ClosePopupAsync();
        Task ClosePopupAsync(bool animated);
        Task OpenPopupAsync<T>();
        Task OpenPopupAsync<T>(object parameter);
        Task OpenPopupAsync<T>(object parameter, bool animated);
        Task OpenPopupAsync(string pageKey);
        Task OpenPopupAsync(string pageKey, object parameter);
        Task OpenPopupAsync(string pageKey, object parameter, bool animated);
    }
}
