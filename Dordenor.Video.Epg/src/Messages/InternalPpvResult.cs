/*
 * A flat Ppv record for a program: the ids and codenames of the program and its channel, a title,
 * start and stop times, and an IsPpv flag, with no JSON keys set.
 */
using Dordenor.Common;
using System;

namespace Dordenor.Video.Epg.Messages
{
    public class InternalPpvResult
    {
        public int ProgramId { get; set; }

        public string ProgramCodename { get; set; }

        public int ChannelId { get; set; }

        public string ChannelCodename { get; set; }

        public string Title { get; set; }

        public DateTimeOffset Start { get; set; }

        public DateTimeOffset Stop { get; set; }

        public bool IsPpv { get; set; }
    }
}
