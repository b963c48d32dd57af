/*
 * Arguments for a program tile query: a From to To window, channel codenames, platform, an
 * optional ProgramsLimit, sort order and direction, and a live-events-only switch.
 */
using System;

namespace Dordenor.Video.Epg.Messages
{
    public class FilterProgramTilesArgs
    {
        public DateTimeOffset From { get; set; }

        public DateTimeOffset To { get; set; }

        public string[] OrChannelCodenames { get; set; }

        public string PlatformCodename { get; set; }

        public int? ProgramsLimit { get; set; }

        public ProgramSortOrderType SortOrder { get; set; }

        public bool SortDesc { get; set; }

        public bool LiveEventsOnly { get; set; }
    }
}
