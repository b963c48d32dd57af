/*
 * Plain record linking a user id to one programme and its channel, each by id and codename, with
 * start and stop times and an IsAvailable flag.
 */
namespace Dordenor.Video.Epg.Messages
{
    using System;

    public class UserPpvResult
    {
        public int UserId { get; set; }

        public int ProgramId { get; set; }

        public string ProgramCodename { get; set; }

        public int ChannelId { get; set; }

        public string ChannelCodename { get; set; }

        public string Title { get; set; }

        public DateTimeOffset Start { get; set; }

        public DateTimeOffset Stop { get; set; }

        public bool IsAvailable { get; set; }
    }
}
