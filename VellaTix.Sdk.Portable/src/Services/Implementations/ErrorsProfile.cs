/*
 * Supplies the SDK's built-in error definitions, pairing four network, timeout and cancellation
 * codes with their message keys. The list is in the form RegisterErrors accepts.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ErrorsProfile : IErrorsProfile
    {
        public IEnumerable<ErrorDefinition> LoadErrorDefinitions() {
            // A new list is built on every call, so each caller gets its own collection.
            var errorDefinitions = new List<ErrorDefinition> {
                new ErrorDefinition(DordenorSdkErrorCode.WebException, "sdk.webException"),
                new ErrorDefinition(DordenorSdkErrorCode.NoInternetConnection, "sdk.noInternetConnection"),
                new ErrorDefinition(DordenorSdkErrorCode.TimeoutException, "sdk.timeoutException"),
                new ErrorDefinition(DordenorSdkErrorCode.OperationCancelledException, "sdk.operationCancelledException")
            };

            return errorDefinitions;
        }
    }
}
