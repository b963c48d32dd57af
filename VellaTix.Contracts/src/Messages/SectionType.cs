/*
 * Kinds of page section, numbered 1 to 15 with no gaps; JSON uses member names, so the numbers
 * matter only where stored or cast.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SectionType
    {
        List = 1,
        Slot = 2,
        NowOnTv = 3,
        ContinueWatching = 4,
        MyTvods = 5,
        Favourites = 6,
        MySvods = 7,
        MyRecordings = 8,
        MyRecordedRecordings = 9,
        MyScheduledRecordings = 10,
        MySvodProducts = 11,
        CMS = 12,
        Plugin = 13,
        ParentSection = 14,
        NowOnTvCollection = 15,
    }
}
