/*
 * Asynchronous app-flow steps: start the app with a given bootstrap, continue to the main page, or
 * reset navigation.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.AppStart
{
    public interface IStartActions
    {
        Task StartAppAsync(IBootstrap bootstrap);

        Task ContinueToMainPageAsync();

        Task ResetNavigationAsync();
    }
}
