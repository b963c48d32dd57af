/*
 * Handles an error described by an ErrorDefinition together with its untyped exception object.
 */
using Dordenor.Sdk.Abstractions.Definitions;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IModuleErrorHandler
    {
        Task HandleAsync(ErrorDefinition errorDefinition, object exception);
    }
}
