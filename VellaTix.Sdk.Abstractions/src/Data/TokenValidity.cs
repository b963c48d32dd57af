namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Starts at 1, so 0 matches no validity.
    /// </summary>
    public enum TokenValidity
    {
        // Token probably does not exist.
        NoData = 1,
        // ApiToken exist and jwt exists and jwt not expired.
        Valid = 2,
        // ApiToken exist but jwt expired.
        Expired = 3
    }
}
