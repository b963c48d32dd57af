/*
 * Holds registered error definitions and finds one either by enum code or by a predicate.
 */
using ErrorDefinition = Dordenor.Sdk.Abstractions.Definitions.ErrorDefinition;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Collections.Generic;
    using Definitions;

    public interface IErrorsManager
    {
        ErrorDefinition GetErrorDefinition(Enum code);

        /// <summary>
        /// The filter overload lets a caller match on any field of a definition.
        /// </summary>
        ErrorDefinition GetErrorDefinition(Func<ErrorDefinition, bool> filter);

        void RegisterErrors(IEnumerable<ErrorDefinition> errorDefinitions);
    }
}
