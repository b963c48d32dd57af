/*
 * Request for recording orders on a platform, with a Limit value.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class GetRecordingOrdersArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
    public int Limit { get; set; }
}
