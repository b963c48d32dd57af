/*
 * Checks ErrorsManager's lookups. A code from any enum finds its registered definition, while
 * anything unregistered, including a null code, gets the unknown-error definition. A lookup hands
 * back a copy, so callers cannot alter what is registered. Definitions can also be found by
 * predicate, such as a backend code, and registering the same code again replaces the earlier
 * entry.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Portable.Services.Implementations;
using Xunit;

namespace Tests.DordenorSdk
{
    /// <summary>
    /// ErrorsManager (018): error codes of any enum map to the registered definitions (string key
    /// shown to the user); anything else maps to the unknown error.
    /// </summary>
    public class ErrorsManagerTests
    {
        [Fact]
        public void RegisteredCodesMapToTheirTextsAndOtherCodesToTheUnknownError()
        {
            var manager = new ErrorsManager();
            // Only the SDK's own definitions are registered in this test.
            manager.RegisterErrors(new DordenorSdkErrorsProfile().LoadErrorDefinitions());

            Assert.Equal("sdk.webException", manager.GetErrorDefinition(DordenorSdkErrorCode.WebException).StringKey);
            Assert.Equal("sdk.noInternetConnection", manager.GetErrorDefinition(DordenorSdkErrorCode.NoConnection).StringKey);
            Assert.Equal("sdk.timeoutException", manager.GetErrorDefinition(DordenorSdkErrorCode.TimeoutException).StringKey);
            Assert.Equal("sdk.operationCancelledException", manager.GetErrorDefinition(DordenorSdkErrorCode.Cancelled).StringKey);

            // GPSDisabled belongs to another enum and is not registered here, so it gets the
            // unknown error's code and key.
            var unknown = manager.GetErrorDefinition(GeolocationErrors.GPSDisabled);
            Assert.Equal(DordenorSdkErrorCode.UnknownError, unknown.Code);
            Assert.Equal("sdk.unhandledException", unknown.StringKey);
            Assert.Equal("sdk.unhandledException", manager.GetErrorDefinition((System.Enum)null).StringKey);

            // Callers get a copy: changing it leaves the registered definition as it was.
            manager.GetErrorDefinition(DordenorSdkErrorCode.NoConnection).BackendCode = "changed";
            Assert.Null(manager.GetErrorDefinition(DordenorSdkErrorCode.NoConnection).BackendCode);
        }

        [Fact]
        public void BackendCodesFindTheirDefinitionAndALaterRegistrationReplacesAnEarlierOne()
        {
            var manager = new ErrorsManager();
            manager.RegisterErrors(new[] { new ErrorDefinition(GeolocationErrors.GPSDisabled, "geo.off") { BackendCode = "9100" } });

            Assert.Equal("geo.off", manager.GetErrorDefinition(d => d.BackendCode == "9100").StringKey);
            // A predicate that matches nothing also falls back to the unknown error.
            Assert.Equal("sdk.unhandledException", manager.GetErrorDefinition(d => d.BackendCode == "9999").StringKey);

            // Same code as before with a new key: the lookup below shows the later registration
            // replaced the first.
            manager.RegisterErrors(new[] { new ErrorDefinition(GeolocationErrors.GPSDisabled, "geo.disabled") });
            Assert.Equal("geo.disabled", manager.GetErrorDefinition(GeolocationErrors.GPSDisabled).StringKey);
        }
    }
}
