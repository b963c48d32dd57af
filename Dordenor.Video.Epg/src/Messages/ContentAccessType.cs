namespace Dordenor.Video.Epg.Messages
{
    /// <summary>
    /// Enum which determines how time limit is counted for Content
    /// </summary>
    public enum ContentAccessType
    {
        /// <summary>
        /// Content type for which the access time is counted for each platform separately
        /// </summary>
        SeparatedLimit = 0,

        /// <summary>
        /// Content type for which the access time is counted from all platforms in period
        /// </summary>
        MergedLimit = 1
    }
}
