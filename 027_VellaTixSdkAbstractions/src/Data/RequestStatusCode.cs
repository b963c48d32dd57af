namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Transport codes from 800 up and Java network codes from 850 up; UnknownError is 999.
    /// </summary>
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
        UnknownError = 999
    }
}
