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
        AdditionalContent = 4,
        Watch = 5,
        Unknown = 6,
        Timeshift = 7,
        Dvr = 8,
        ContentAccess = 9,
        ContentAccessDvr = 10,
        ContentAccessTimeshift = 11,
        // The newer names: an archive is a catch-up, a preview is the trailer.
        Archive = Catchup,
        Preview = Trailer,
        CatchUp = Catchup
    }
}
