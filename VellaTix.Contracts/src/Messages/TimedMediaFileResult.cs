/*
 * Media file result extended with a start time, a stop time and a program id.
 */
using Dordenor.Video.Contracts.Messages;
using System;

namespace VellaTix.Contracts.Messages
{
    public class TimedMediaFileResult : MediaFileResult
    {
        public DateTimeOffset Start { get; set; }
        public DateTimeOffset Stop { get; set; }
        public string DenormalizedProgramId { get; set; }
    }
}
