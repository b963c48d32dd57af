/*
 * Input for creating a PVR asset: optional EPG program and device, a channel, a name, start and
 * stop times, and separate start and stop margins in minutes.
 */
using System;

namespace Dordenor.Video.Pvr.Messages;
    
public class PvrCreateAssetArgs
{
    public int? EpgProgramId { get; set; }
    public DateTimeOffset StartTime { get; set; }
    public DateTimeOffset StopTime { get; set; }
    public int ChannelId { get; set; }
    public int? DeviceId { get; set; }
    public string Name { get; set; }
    public int StartTimeMinutesMargin { get; set; }
    public int StopTimeMinutesMargin { get; set; }
}
