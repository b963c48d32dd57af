/*
 * Runs the bootstrap configuration step as a single awaitable call.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IBootstrapConfigurationManager
    {
        Task BootstrapAsync();
    }
}
