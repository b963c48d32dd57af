namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// EpgPast is 0 and is the default.
    /// </summary>
    public enum AssetType
    {
        EpgPast,
        EpgLive,
        EpgFuture,
        Series,
        Vod
    }
}
