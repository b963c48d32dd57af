/*
 * Arguments for a by-day program query: the day, an optional time shift, a blackout filter,
 * time-of-day bounds, a data timestamp, a result type, flags and channel or category codename
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Dordenor.Video.Epg.Messages
{
    /// <summary>
    /// Under DataContract, a DataContract serializer writes only members marked DataMember, so a
    /// new property without that attribute is dropped.
    /// </summary>
    [DataContract]
    public class GetProgramsByDayArgs
    {
        [DataMember]
        public DateTimeOffset Day { get; set; }
        [DataMember]
        public int? TimeShift { get; set; }
        [DataMember]
        public bool? IsBlackouted { get; set; }
        [DataMember]
        public TimeSpan? TimeFrom { get; set; }
        [DataMember]
        public TimeSpan? TimeTo { get; set; }
        [DataMember]
        public string PlatformCodename { get; set; }
        [DataMember]
        public ResultType ResultType { get; set; }
        [DataMember]
        public DateTimeOffset? DataTimestamp { get; set; }
        [DataMember]
        public ProgramsByDayFlags ProgramsByDayFlags { get; set; }
        [DataMember]
        public List<string> OrChannelCategoryCodenames { get; set; }
        [DataMember]
        public List<string> ChannelCodenames { get; set; }
    }
}
