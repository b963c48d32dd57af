/*
 * Supplies the SDK's error definitions, pairing each DordenorSdkErrorCode with the string key that
 * is later formatted into a user-facing message. These are the same keys HttpClientService formats
 * into its status messages.
 */
using System.Collections.Generic;

using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /***
     * <summary>
     *  Error profile for Dordenor Sdk.
     * </summary>
     */
    public class DordenorSdkErrorsProfile : IErrorsProfile
    {
        public IEnumerable<ErrorDefinition> LoadErrorDefinitions()
        {
            // A new list is built on every call.
            return new List<ErrorDefinition>()
            {
                new ErrorDefinition(DordenorSdkErrorCode.WebException, "sdk.webException"),
                new ErrorDefinition(DordenorSdkErrorCode.NoConnection, "sdk.noInternetConnection"),
                new ErrorDefinition(DordenorSdkErrorCode.TimeoutException, "sdk.timeoutException"),
                new ErrorDefinition(DordenorSdkErrorCode.Cancelled, "sdk.operationCancelledException")
            };
        }
    }
}
