/*
 * Maps error code enums to ErrorDefinition entries. Entries are filled through RegisterErrors and
 * read through two GetErrorDefinition overloads. Both overloads fall back to an UnhandledException
 * definition when nothing matches, and both return a Clone of the entry found.
 */
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ErrorsManager : IErrorsManager
    {
        private readonly Dictionary<System.Enum, ErrorDefinition> errorDefinitions = new Dictionary<System.Enum, ErrorDefinition>();
        private readonly ErrorDefinition unknownErrorDefinition = new ErrorDefinition(DordenorSdkErrorCode.UnhandledException, "sdk.unhandledException");

        public ErrorDefinition GetErrorDefinition(System.Enum code)
        {
            // UnhandledException always maps to the built-in fallback, even if a definition with
            // that code was registered. A null code throws NullReferenceException.
            if (code.Equals(DordenorSdkErrorCode.UnhandledException))
                return unknownErrorDefinition.Clone();

            errorDefinitions.TryGetValue(code, out ErrorDefinition definition);

            return (definition ?? unknownErrorDefinition).Clone();
        }

        public ErrorDefinition GetErrorDefinition(System.Func<ErrorDefinition, bool> filter)
        {
            // Takes the first value in dictionary order that the filter accepts.
            var definition = errorDefinitions.Values.FirstOrDefault(filter) ?? unknownErrorDefinition;
            return definition.Clone();
        }

        public void RegisterErrors(IEnumerable<ErrorDefinition> errorDefinitions)
        {
            foreach (var errorDefinition in errorDefinitions)
            {
                // Indexer assignment means a later definition with the same Code replaces the
                // earlier one instead of throwing.
                this.errorDefinitions[errorDefinition.Code] = errorDefinition;
            }
        }
    }
}
