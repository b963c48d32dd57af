namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Catchup is 0 and is the default.
    /// </summary>
    public enum VideoType
    {
        Catchup = 0,
        Live = 1,
        Vod = 2,
        Trailer = 3,
        AdditionalContent = 4
    }
}
