/*
 * Two records keyed by ContentId: attributes (a timeshift flag and seconds, and a Ppv flag) and
 * rights (HasTimeshift, TimeshiftSeconds, HasPpv, CanPlay); TimeshiftSeconds is nullable in both.
 */
using Dordenor.Common;

namespace Dordenor.Video.Epg.Messages
{
    public class MediaContentEpgAttributes
    {
        public int ContentId { get; set; }

        public bool IsTimeshiftEnabled { get; set; }

        public int? TimeshiftSeconds { get; set; }

        public bool IsPpv { get; set; }
    }

    public class MediaContentEpgRights
    {
        public int ContentId { get; set; }

        public bool HasTimeshift { get; set; }

        public int? TimeshiftSeconds { get; set; }

        public bool HasPpv { get; set; }

        public bool CanPlay { get; set; }
    }
}
