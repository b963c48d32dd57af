/*
 * Status codes for API requests: 0 for success, the 800s for transport and client failures,
 * 850–852 for Java network exceptions, and 999 for unknown errors. Several names are aliases
 * sharing one value, so they compare equal, and ToString may return either name.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
    public enum RequestStatusCode
    {
        Success = 0,

        HttpError = 800,

        WebException = 801,

        TimeoutException = 802,

        Cancelled = 803,

        NoConnection = 804,

        InterruptedByUser = 805,

        SerializationException = 806,

        JavaUnknownHost = 850,

        JavaSocketException = 851,

        JavaSocketTimeoutException = 852,

        UnknownError = 999,

        // Statuses the response handler passes over silently.
        ConnectionError = 807,
        /// <summary>
        /// These reuse the HTTP status numbers; for example, Unauthorized equals 401.
        /// </summary>
        Unauthorized = 401,
        Forbidden = 403,
        NotFoundError = 404,
        Conflicted = 409,
        ServerError = 500,

        // DroidUnknownErrorManager's names for the Java network exceptions.
        NoInternetConnection = JavaUnknownHost,
        ConnectionFail = JavaSocketException,
        ConnectionTimeout = JavaSocketTimeoutException
    }
}
