/*
 * Local scheduling result: the recordings created, each with its device, and any conflicting
 * recordings with their channels. Both lists start empty rather than null.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Video.Epg.Messages;
using Dordenor.Video.Pvr.Messages;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class ScheduleLocalPvrRecordingResponse : ServiceResponse
{
    
    public ScheduleLocalPvrRecordingResponse()
    {
        LocalPvrRecordings = new List<LocalPvrRecording>();
        ConflictingRecordings = new List<ConflictingRecording>();
    }
        
    public List<LocalPvrRecording> LocalPvrRecordings{ get; set; }
    
    public List<ConflictingRecording> ConflictingRecordings{ get; set; }
}

public class LocalPvrRecording
{
    public int RecordingId { get; set; }
    
    public int DeviceId { get; set; }
}

public class ConflictingRecording
{
    /// <summary>
    /// Reuses the recording shape from GetRecordingsResponse, so conflicts carry the same fields as
    /// listed recordings.
    /// </summary>
    public GetRecordingsResponse.RecordingResult Recording { get; set; }
    
    public ChannelResult Channel { get; set; }
}
