/*
 * Service response carrying the PVR rights of the channel being checked.
 */
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class CanScheduleRecordingResponse : ServiceResponse
{
    public MediaContentPvrRights ChannelRights { get; set; }
}
