/*
 * Handles a module error asynchronously. It takes an ErrorDefinition and an exception passed as a
 * plain object.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Definitions;
using ErrorDefinition = Dordenor.Sdk.Abstractions.Definitions.ErrorDefinition;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IModuleErrorHandler
    {
        Task HandleAsync(ErrorDefinition errorDefinition, object exception);
    }
}
