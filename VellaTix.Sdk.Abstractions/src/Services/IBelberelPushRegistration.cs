/*
 * Registers for push and unregisters from it, each as an awaitable task.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IBelberelPushRegistration
    {
        Task RegisterForPushAsync();

        Task UnregisterFromPushAsync();
    }
}
