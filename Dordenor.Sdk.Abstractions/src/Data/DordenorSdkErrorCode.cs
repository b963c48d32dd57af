namespace Dordenor.Sdk.Abstractions.Data
{
    /// <summary>
    /// Explicit values 0 to 4; UnknownError is also the default for unset fields.
    /// </summary>
    public enum DordenorSdkErrorCode
    {
        /// <summary>
        /// Unknown error (for any)
        /// </summary>
        UnknownError = 0,

        /// <summary>
        /// Web exception naming any java exception for unknown host. Only thrown by iOS
        /// </summary>
        WebException = 1,

        /// <summary>
        /// No connection error sent by ios
        /// </summary>
        NoConnection =2,


        TimeoutException = 3,

        Cancelled =4

    }
}
