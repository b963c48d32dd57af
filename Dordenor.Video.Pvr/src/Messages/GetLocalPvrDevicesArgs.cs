/*
 * Request for the local PVR devices of a token on a platform.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class GetLocalPvrDevicesArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
}
