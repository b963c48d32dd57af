/*
 * Registers error definitions and looks one up either by enum code or by a caller-supplied
 * predicate over definitions.
 */
using Dordenor.Sdk.Abstractions.Definitions;
using System;
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IErrorsManager
    {
        ErrorDefinition GetErrorDefinition(Enum code);
        ErrorDefinition GetErrorDefinition(Func<ErrorDefinition, bool> filter);
        void RegisterErrors(IEnumerable<ErrorDefinition> errorDefinitions);
    }
}
