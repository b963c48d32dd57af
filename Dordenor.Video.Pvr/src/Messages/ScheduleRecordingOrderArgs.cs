/*
 * Request to create a recording order from a filter config and filter name, with a display name
 * and a start time; EndTime may be null.
 */
using System;
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class ScheduleRecordingOrderArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
    public string FilterConfig { get; set; }
    public string FilterName { get; set; }
    public string DisplayName { get; set; }
    public DateTimeOffset StartTime { get; set; }
    public DateTimeOffset? EndTime { get; set; }
}
