/*
 * Request to schedule one recording of an EPG entry on a channel, both given as external
 * identifiers, with start and stop times and a name.
 */
using System;
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class ScheduleRecordingArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
    public ExternalEntityIdentifier EpgId { get; set; }
    public DateTimeOffset StartTime { get; set; }
    public DateTimeOffset StopTime { get; set; }
    public ExternalEntityIdentifier ChannelId { get; set; }
    public string Name { get; set; }
}
