/*
 * Holds whether timeshift is on and active, which seeks are allowed, an optional allowed span in
 * seconds, and the state of the slider and the seek-forward button.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Timeshift state of a live stream.
    /// </summary>
    public class TimeshiftModel : BaseModel
    {
        public bool IsTimeshiftEnabled { get; set; }
        public bool IsInTimeShiftMode { get; set; }
        public bool CanSeek { get; set; }
        public bool CanSeekForward { get; set; }
        public bool CanSeekBackward { get; set; }
        public int? AllowedTimeShiftSeconds { get; set; }
        public bool IsSliderInputTransparent { get; set; }
        public string SeekForwardButtonDescription { get; set; }
    }
}
