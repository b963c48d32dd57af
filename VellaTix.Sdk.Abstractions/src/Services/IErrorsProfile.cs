/*
 * Loads a set of error definitions, of the type that an errors manager accepts through
 * RegisterErrors.
 */
using ErrorDefinition = Dordenor.Sdk.Abstractions.Definitions.ErrorDefinition;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Collections.Generic;
    using Definitions;

    public interface IErrorsProfile
    {
        IEnumerable<ErrorDefinition> LoadErrorDefinitions();
    }
}
