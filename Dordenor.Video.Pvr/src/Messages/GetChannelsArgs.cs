/*
 * Request for a platform's PVR channel list, chosen only by PlatformCodename.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class GetChannelsArgs
{
    public string PlatformCodename { get; set; }
}
