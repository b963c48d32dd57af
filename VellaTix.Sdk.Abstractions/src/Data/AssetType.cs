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
        Vod,
        Channel,
        Undefined,
        MainContent,
        TvShow,
        Episode,
        Event,
        Start,
        VodSeries,
        dvr,
        // Kinds of programme the guide's hour cells colour differently.
        Ads,
        Teleshopping,
        // Kinds of media item the record buttons colour (AssetRecordButtonControl), from another version.
        Audio,
        Video,
        // Names other versions of the SDK give the three EPG states.
        Past = EpgPast,
        Live = EpgLive,
        Current = EpgLive,
        CurrentEntry = EpgLive,
        Future = EpgFuture,
        Serial = Series,
        OnAir = EpgLive,
        Replay = EpgPast,
        TvChannel = Channel,
        live = EpgLive,
        MediaItem = Vod,
        Movie = Vod
    }
}
