using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Time line of the item played: start and end, duration, progress and buffered part.
    /// </summary>
    public class TimeModel : BaseModel
    {
        public DateTimeOffset? StartTimeValue { get; set; }
        public DateTimeOffset? EndTimeValue { get; set; }
        public string StartTimeDescription { get; set; }
        public string EndTimeDescription { get; set; }
        public TimeSpan Duration { get; set; }
        public double Progress { get; set; }
        public double BufferedProgress { get; set; }
        public TimeSpan? StartPositionSpan { get; set; }
    }
}
