/*
 * Runs the bootstrap configuration step asynchronously, taking no arguments and returning no
 * result.
 */
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IBootstrapConfigurationManager
    {
        Task BootstrapAsync();
    }
}
