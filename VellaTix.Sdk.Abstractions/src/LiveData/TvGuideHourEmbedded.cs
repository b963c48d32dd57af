using Realms;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>
    /// One hour column of the TV guide by hours.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TvGuideHourEmbedded : EmbeddedObject
    {
        [Ignored]
        public HourMinuteModel HourMinuteModel { get; set; }

        public string StringHour { get; set; }

        public bool IsCurrentTime { get; set; }

        public bool IsSelected { get; set; }
    }
}
