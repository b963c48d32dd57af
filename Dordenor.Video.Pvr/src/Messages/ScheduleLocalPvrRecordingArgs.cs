/*
 * Request to schedule a local PVR recording of an EPG entry, with an optional device and a
 * ForceSchedule flag.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class ScheduleLocalPvrRecordingArgs
{    
    public string UserToken { get; set; }
    
    public ExternalEntityIdentifier EpgId { get; set; }
    
    public bool ForceSchedule { get; set; }
    
    public int? DeviceId { get; set; }
}
