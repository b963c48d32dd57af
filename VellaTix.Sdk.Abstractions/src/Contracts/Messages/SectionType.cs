/*
 * Section kinds of a page, written to and read from JSON by name through StringEnumConverter. The
 * first thirteen take 1 to 13 in order. The alias blocks reuse those numbers: SimpleList equals
 * List (1), and Banners and Banner equal Slot (2), so reading any of these names gives the same
 * value. Newer sections start a separate range at 100.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SectionType
    {
        List = 1,
        Slot,
        NowOnTv,
        ContinueWatching,
        MyTvods,
        Favourites,
        MySvods,
        MyRecordings,
        MyRecordedRecordings,
        MyScheduledRecordings,
        MySvodProducts,
        CMS,
        Plugin,

        // The newer names of the sections above.
        SimpleList = List,
        Banners = Slot,
        Banner = Slot,
        NowOnTV = NowOnTv,
        FavoriteVOD = Favourites,
        NetworkPVRLocal = MyRecordings,
        NetworkPVRRecorded = MyRecordedRecordings,
        NetworkPVRScheduled = MyScheduledRecordings,
        SvodProducts = MySvodProducts,

        // Sections of the newer page model.
        NowOnTvPromo = 100,
        /// <summary>
        /// Takes 101, and each member after it takes one more, ending with WatchNext at 115.
        /// </summary>
        ContentAccessContinueWatching,
        FavoriteVideo,
        ProductionPackage,
        SimpleHtml,
        SingleVideo,
        AuthorizeButton,
        Navigate,
        Texts,
        TvGuide,
        UniversalIconsBlock,
        Episode,
        FavoriteMovie,
        FavoriteSeries,
        NowOnTvChannel,
        WatchNext,

        // More newer names of the older sections.
        Continue = ContinueWatching,
        NPVR = MyRecordings,
        LastRecorded = MyRecordedRecordings,
        SoonFirst = MyScheduledRecordings,
    }
}
