/*
 * SDK error codes 0 to 4. The aliases share those numbers, so NoInternetConnection equals
 * NoConnection, which is 2.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum DordenorSdkErrorCode
    {
        UnknownError = 0,
        WebException = 1,
        NoConnection = 2,
        TimeoutException = 3,
        Cancelled = 4,
        // The newer names of the same codes.
        UnhandledException = UnknownError,
        NoInternetConnection = NoConnection,
        OperationCancelledException = Cancelled,
    }
}
