/*
 * Request outcome codes. Success is 0, and Ok, SUCCEEDED and None are further names for it, so any
 * of them compares equal to a successful result. Failures use 800 to 806, 850 to 852 and 999. The
 * suffixed aliases repeat the number they stand for, so Blank_803 equals Cancelled at 803.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum RequestStatusCode
    {
        Success = 0,
        // Other names callers give success.
        Ok = Success,
        SUCCEEDED = Success,
        None = Success,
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
        // The Android error manager's names (their suffix is the code).
        Blank_803 = Cancelled,
        NetHostNotFound_850 = JavaUnknownHost,
        NetSocketException_851 = JavaSocketException,
        NetSocketTimeout_852 = JavaSocketTimeoutException,
        RequestException_999 = UnknownError
    }
}
