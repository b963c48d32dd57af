/*
 * Pushes pages by generic Page type or by string key, with an optional parameter and animation
 * flag. It also manages the navigation stack: clearing it (optionally including the active page),
 * counting it, and removing entries by index or by type.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface INavigationPages : INavigationEvents
    {
        Task NavigateToAsync<T>() where T : Page;
        Task NavigateToAsync<T>(object parameter) where T : Page;
        Task NavigateToAsync<T>(object parameter, bool animated) where T : Page;
        Task NavigateToAsync(string pageKey);
        Task NavigateToAsync(string pageKey, object parameter);
        Task NavigateToAsync(string pageKey, object parameter, bool animated);
        void ClearNavigationStack(bool removeActivePage);
        int NavigationStackCount { get; }
        /// <summary>
        /// maxTime defaults to 1000 when callers omit it.
        /// </summary>
        Task WaitAsPageWasNavigated(int maxTime = 1000);
        Task WaitUntilAppIsLoaded();
        /// <summary>
        /// Both removal methods return their outcome as a bool instead of throwing through the
        /// signature.
        /// </summary>
        bool RemoveFromNavigationStack(int index);
        bool RemovePageFromNavigationStack<T>() where T : Page;
        Task NavigateAfterAppLoadedAsync(string pageKey, object parameter);
    }
}
