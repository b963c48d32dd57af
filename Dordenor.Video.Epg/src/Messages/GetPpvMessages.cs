/*
 * A Ppv program query with a user token and optional filters (time bounds, program ids, a channel
 * id and a user-available flag), and a response of UserPpvResult items.
 */
using Dordenor.Common;
using System;

namespace Dordenor.Video.Epg.Messages
{
    public class GetPpvProgramsArgs
    {
        public string UserToken { get; set; }

        public DateTimeOffset? From { get; set; }

        public DateTimeOffset? To { get; set; }

        public int[] ProgramIds { get; set; }

        public int? ChannelId { get; set; }

        public bool? UserAvailableOnly { get; set; }
    }

    public class GetPpvProgramsResponse : ServiceResponse
    {
        public UserPpvResult[] Items { get; set; }
    }
}
