/*
 * Loads a set of error definitions, in the same shape that IErrorsManager.RegisterErrors accepts.
 */
using Dordenor.Sdk.Abstractions.Definitions;
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IErrorsProfile
    {
        IEnumerable<ErrorDefinition> LoadErrorDefinitions();
    }
}
